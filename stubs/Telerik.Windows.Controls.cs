// A plain stand-in for the Telerik grid, as a real one would outgrow all its callers: only the members that
// MainPage sets. A column makes a row's cell from its CellTemplate.
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Data;

namespace Telerik.Windows.Controls
{
    public class RadGridView : FrameworkElement
    {
        public List<GridViewComboBoxColumn> Columns { get; } = new();
        public IEnumerable ItemsSource { get; set; }
    }

    public class GridViewComboBoxColumn
    {
        public Binding DataMemberBinding { get; set; }
        public string DisplayMemberPath { get; set; }
        public IEnumerable ItemsSource { get; set; }
        public DataTemplate CellTemplate { get; set; }
        public Style EditorStyle { get; set; }

        internal FrameworkElement CreateCell(object item)
        {
            var cell = (FrameworkElement)this.CellTemplate.LoadContent();
            cell.DataContext = item;
            return cell;
        }
    }

    public class RadComboBox
    {
        public static readonly DependencyProperty EmptyTextProperty = new();
        public static readonly DependencyProperty ClearSelectionButtonVisibilityProperty = new();
        public static readonly DependencyProperty ClearSelectionButtonContentProperty = new();
    }
}
