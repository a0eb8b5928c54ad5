/*
 * Shows a Telerik grid of three items and edits each item's Related value through a combo-box
 * column. The column's choices are one shared two-entry list, which is also handed to a
 * lookup-source resource declared in XAML. The editor style shows "(None)" when nothing is
 * selected and adds a clear button with the same label. The converter turns a RelatedItem into its
 * Name and anything else into a fixed text.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Telerik.Windows.Controls;

namespace SilverlightApplication1
{
    public partial class MainPage : UserControl
    {
        private const string EmptyText = "(None)";

        private List<Item> Items = new List<Item>();
        
        /// <summary>
        /// The items below point to these same instances, so each set Related value is one of the
        /// column's choices.
        /// </summary>
        private List<RelatedItem> RelatedItems = new List<RelatedItem>
        {
            new RelatedItem { Name = "Related1" },
            new RelatedItem { Name = "Related2" },
        };

        public MainPage()
        {
            // Must run first, because the resource lookups below only work after the XAML is
            // loaded.
            InitializeComponent();

            ((SourceForLookupelement)this.LayoutRoot.Resources["SourceForLookupelement"]).RelatedItems
                = this.RelatedItems;

            this.Items.Add(new Item { Related = this.RelatedItems[0] });
            this.Items.Add(new Item { Related = this.RelatedItems[1] });
            // This item has no Related value, so its editor starts empty and shows EmptyText.
            this.Items.Add(new Item());
            
            var column = new GridViewComboBoxColumn();
            column.DataMemberBinding = new Binding("Related");
            column.DisplayMemberPath = "Name";
            column.ItemsSource = this.RelatedItems;
            // The as cast yields null if the resource is missing or not a DataTemplate.
            column.CellTemplate = this.LayoutRoot.Resources["MyCellTemplate"] as DataTemplate;

            var style = new Style(typeof(RadComboBox));
            style.Setters.Add(new Setter(RadComboBox.EmptyTextProperty, EmptyText));
            // The clear button lets the user set Related back to null.
            style.Setters.Add(new Setter(RadComboBox.ClearSelectionButtonVisibilityProperty, Visibility.Visible));
            style.Setters.Add(new Setter(RadComboBox.ClearSelectionButtonContentProperty, EmptyText));
            column.EditorStyle = style;
            
            this._gridView.Columns.Add(column);
            this._gridView.ItemsSource = this.Items;
        }
    }

    public class SourceForLookupelement
    {
        public List<RelatedItem> RelatedItems { get; set; }
    }

    public class Item
    {
        public RelatedItem Related { get; set; }
    }

    public class RelatedItem
    {
        public string Name { get; set; }
    }

    public class NullToStringConverter : IValueConverter
    {
        private readonly string _nullDisplay;
        public NullToStringConverter(string nullDisplay)
        {
            this._nullDisplay = nullDisplay;
        }

        /// <summary>
        /// Null, or any value that is not a RelatedItem, becomes the null text given to the
        /// constructor.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var item = value as RelatedItem;

            return item != null ? item.Name : _nullDisplay;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
