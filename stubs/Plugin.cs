// A plain stand-in for the Silverlight plug-in: it starts App, then prints each row's cell of the grid.
using System;
using System.Windows;
using System.Windows.Controls;

namespace SilverlightApplication1
{
    internal static class Plugin
    {
        internal static void Main()
        {
            var app = new App();
            Deployment.Current.Dispatcher.BeginInvoke(app.Start);
            app.Run();
            var grid = ((MainPage)app.RootVisual)._gridView;
            foreach (object item in grid.ItemsSource)
            {
                Console.WriteLine(((TextBlock)grid.Columns[0].CreateCell(item)).Text);
            }
        }
    }
}
