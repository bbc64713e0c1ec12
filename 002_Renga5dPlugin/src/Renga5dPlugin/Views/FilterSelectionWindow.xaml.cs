/*
 * Code-behind for the filter dialog. When a grid cell gets focus, editing starts and any combo box
 * inside the cell opens at once, so a value can be picked with a single click.
 */
using Gektor.CommonUI.Utils;
using System.Windows;
using System.Windows.Controls;

namespace Renga5dPlugin.Views
{
    public partial class FilterSelectionWindow : Window
    {
        public FilterSelectionWindow()
        {
            InitializeComponent();
        }

        private void DataGrid_GotFocus(object sender, RoutedEventArgs e)
        {
            if (e.OriginalSource.GetType() == typeof(DataGridCell))
            {
                // Starts the Edit on the row
                var table = sender as DataGrid;
                table.BeginEdit(e);

                // The combo box exists only after BeginEdit switches the cell into its editing
                // template.
                var comboBox = (e.OriginalSource as DataGridCell).FindVisualChild<ComboBox>();
                if (comboBox != null)
                {
                    comboBox.IsDropDownOpen = true;
                }
            }
        }
    }
}
