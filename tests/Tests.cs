/*
 * Runs the application against the stub runtime: Main end to end, a fresh MainPage to inspect its
 * first grid column and that column's editor style, a failing action pushed through the shared
 * dispatcher queue, and the null-to-string converter called directly. Console output and error are
 * redirected to StringWriter objects so that the printed text can be compared exactly.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows;
using SilverlightApplication1;
using Telerik.Windows.Controls;
using Xunit;

public class Tests
{
    [Fact]
    public void StartPrintsEachRowsCell()
    {
        var output = new StringWriter();
        Console.SetOut(output);
        Plugin.Main();
        // Two rows print their related names and a third row prints an empty line, with bare \n
        // line ends expected.
        Assert.Equal("Related1\nRelated2\n\n", output.ToString());
    }

    [Fact]
    public void PageSetsUpTheColumnAndItsEditor()
    {
        var column = new MainPage()._gridView.Columns[0];
        Assert.Equal("Related", column.DataMemberBinding.Path);
        Assert.Equal("Name", column.DisplayMemberPath);
        Assert.Equal(2, column.ItemsSource.OfType<RelatedItem>().Count());
        var setters = column.EditorStyle.Setters.ToDictionary(setter => setter.Property, setter => setter.Value);
        Assert.Equal("(None)", setters[RadComboBox.EmptyTextProperty]);
        Assert.Equal(Visibility.Visible, setters[RadComboBox.ClearSelectionButtonVisibilityProperty]);
        Assert.Equal("(None)", setters[RadComboBox.ClearSelectionButtonContentProperty]);
    }

    [Fact]
    public void UnhandledErrorGoesToTheHostPage()
    {
        var errors = new StringWriter();
        Console.SetError(errors);
        var app = new App();
        bool laterRan = false;
        // Deployment.Current is static, so this queue is shared with any other test that runs Run.
        Deployment.Current.Dispatcher.BeginInvoke(() => throw new Exception("a \"b\"\r\nc"));
        Deployment.Current.Dispatcher.BeginInvoke(() => laterRan = true);
        app.Run();
        // The second queued action runs only if Run did not rethrow, which requires App's
        // UnhandledException handler to mark the first failure handled.
        Assert.True(laterRan);
        // The expected text has the message's double quotes turned into single quotes and its CR
        // LF pair written as an escaped \n.
        Assert.StartsWith("throw new Error(\"Unhandled Error in Silverlight Application a 'b'\\nc   at ", errors.ToString());
    }

    [Fact]
    public void ConverterIsOneWay()
    {
        var converter = new NullToStringConverter("(None)");
        Assert.Equal("R", converter.Convert(new RelatedItem { Name = "R" }, null, null, null));
        Assert.Equal("(None)", converter.Convert(null, null, null, null));
        Assert.Throws<NotImplementedException>(() => converter.ConvertBack("R", null, null, null));
    }
}
