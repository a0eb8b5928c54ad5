// A plain stand-in for the Silverlight runtime: only the members that the application uses. LoadComponent
// reads the embedded .xaml for real; the host page's script goes to standard error.
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Data;
using System.Xml.Linq;

namespace System.Windows
{
    /// <summary>
    /// Only Visible exists in this stub, while Silverlight's Visibility also has Collapsed.
    /// </summary>
    public enum Visibility { Visible }

    public class DependencyProperty { }

    public class Setter
    {
        public Setter(DependencyProperty property, object value) => (this.Property, this.Value) = (property, value);
        public DependencyProperty Property { get; }
        public object Value { get; }
    }

    public class Style
    {
        /// <summary>
        /// This stub drops the target type, whereas Silverlight's Style keeps it as TargetType.
        /// </summary>
        public Style(Type targetType) { }
        public List<Setter> Setters { get; } = new();
    }

    public class StartupEventArgs : EventArgs { }

    public class ApplicationUnhandledExceptionEventArgs : EventArgs
    {
        public Exception ExceptionObject { get; set; }
        public bool Handled { get; set; }
    }

    public class Deployment
    {
        public static Deployment Current { get; } = new();
        public Dispatcher Dispatcher { get; } = new();
    }

    public class Dispatcher
    {
        internal readonly Queue<Action> Queue = new();
        public void BeginInvoke(Action action) => this.Queue.Enqueue(action);
    }

    public class Application
    {
        private static readonly XNamespace X = "http://schemas.microsoft.com/winfx/2006/xaml";

        public event EventHandler<StartupEventArgs> Startup;
        public event EventHandler Exit;
        public event EventHandler<ApplicationUnhandledExceptionEventArgs> UnhandledException;
        public FrameworkElement RootVisual { get; set; }

        internal void Start() => this.Startup(this, new StartupEventArgs());

        // Runs the dispatcher's queue; a failure ends the run unless UnhandledException marks it handled.
        internal void Run()
        {
            Queue<Action> queue = Deployment.Current.Dispatcher.Queue;
            while (queue.Count > 0)
            {
                try
                {
                    queue.Dequeue()();
                }
                catch (Exception exception)
                {
                    var args = new ApplicationUnhandledExceptionEventArgs { ExceptionObject = exception };
                    this.UnhandledException(this, args);
                    if (!args.Handled)
                        throw;
                }
            }
        }

        // "/Assembly;component/Name.xaml" names the embedded resource "Name.xaml".
        public static void LoadComponent(object component, Uri resourceLocator)
        {
            string name = resourceLocator.OriginalString.Split('/').Last();
            Fill(component, XElement.Load(component.GetType().Assembly.GetManifestResourceStream(name)), (component as FrameworkElement)?.Names);
        }

        // Types are found by tag name; x:Name enters the names, and "{Binding Path}" binds a property.
        private static object Fill(object target, XElement element, Dictionary<string, object> names)
        {
            object Create(XElement child) => Fill(Activator.CreateInstance(
                typeof(Application).Assembly.GetTypes().First(type => type.Name == child.Name.LocalName)), child, names);
            foreach (XAttribute attribute in element.Attributes())
            {
                if (attribute.Name == X + "Name")
                    names[attribute.Value] = target;
                else if (attribute.Value.StartsWith("{Binding "))
                {
                    var binding = new Binding(attribute.Value.Substring(9).TrimEnd('}'));
                    var property = target.GetType().GetProperty(attribute.Name.LocalName);
                    ((FrameworkElement)target).Bound += context => property.SetValue(target, binding.Evaluate(context));
                }
            }
            foreach (XElement child in element.Elements())
            {
                if (child.Name.LocalName.EndsWith(".Resources"))
                {
                    foreach (XElement resource in child.Elements())
                        ((dynamic)target).Resources[(string)resource.Attribute(X + "Key") ?? (string)resource.Attribute(X + "Name")] = Create(resource);
                }
                else if (target is DataTemplate template)
                    template.Create = () => Create(child);
                else if (target is Grid grid)
                    grid.Children.Add(Create(child));
                else
                    ((UserControl)target).Content = Create(child);
            }
            return target;
        }
    }

    public class FrameworkElement
    {
        internal readonly Dictionary<string, object> Names = new();
        internal event Action<object> Bound;

        public Dictionary<object, object> Resources { get; } = new();

        // Setting it updates the bound properties.
        public object DataContext
        {
            // Unlike Silverlight, this stub has no getter and the value is not inherited by child
            // elements, so only properties bound on this element itself are updated.
            set => this.Bound?.Invoke(value);
        }

        public object FindName(string name) => this.Names.GetValueOrDefault(name);
    }

    public class DataTemplate
    {
        internal Func<object> Create;
        public object LoadContent() => this.Create();
    }
}

namespace System.Windows.Controls
{
    public class UserControl : FrameworkElement
    {
        public object Content { get; set; }
    }

    public class Grid : FrameworkElement
    {
        public List<object> Children { get; } = new();
    }

    public class TextBlock : FrameworkElement
    {
        public string Text { get; set; }
    }
}

namespace System.Windows.Data
{
    public class Binding
    {
        public Binding(string path) => this.Path = path;
        public string Path { get; }
        internal object Evaluate(object source)
            => this.Path.Split('.').Aggregate(source, (value, name) => value?.GetType().GetProperty(name).GetValue(value));
    }

    public interface IValueConverter
    {
        object Convert(object value, Type targetType, object parameter, Globalization.CultureInfo culture);
        object ConvertBack(object value, Type targetType, object parameter, Globalization.CultureInfo culture);
    }
}

namespace System.Windows.Browser
{
    public static class HtmlPage
    {
        public static HtmlWindow Window { get; } = new();
    }

    public class HtmlWindow
    {
        public void Eval(string code) => Console.Error.WriteLine(code);
    }
}
