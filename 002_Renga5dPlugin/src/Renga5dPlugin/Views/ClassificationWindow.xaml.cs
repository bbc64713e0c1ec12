/*
 * Code-behind for the classification picker dialog. A double-click on a classification item
 * confirms the dialog just like OK, but only while OK is enabled. The tree's first column is
 * resized to fill the width left over after the other columns and a vertical scrollbar.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Gektor.CommonUI.Controls;
using Renga5dPlugin.ViewModels;
using Gektor.Common5d.Utils;

namespace Renga5dPlugin.Views
{
    public partial class ClassificationWindow : Window
    {
        public ClassificationWindow()
        {
            InitializeComponent();
        }

        private void TreeViewItem_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            var treeViewItem = sender as TreeViewItem;
            if (treeViewItem == null)
                return;

            var classificationItemViewModel = treeViewItem.DataContext as ClassificationItemViewModel;

            if (classificationItemViewModel == null)
                return;

            // When OK is disabled the double-click is ignored and the event is not marked handled.
            if (btnOK.IsEnabled)
            {
                e.Handled = true;
                CloseSuccess();
            }
        }

        private void CloseSuccess()
        {
            try
            {
                // Exceptions are swallowed; setting DialogResult throws, for example, when the
                // window was not opened as a dialog.
                this.DialogResult = true;
                this.Close();
            }
            catch { }
        }

        private void classificationTree_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            var treeListView = sender as TreeListView;
            if (treeListView != null)
            {
                // For example, with ActualWidth 600, a scrollbar of 17 and other columns of 100
                // and 150, column 0 gets 333.
                var width = treeListView.ActualWidth - SystemParameters.VerticalScrollBarWidth;
                for (int i = 1; i < treeListView.Columns.Count; i++)
                {
                    var column = treeListView.Columns[i];
                    width -= column.Width;
                }
                treeListView.Columns[0].Width = width;
            }
        }
    }
}
