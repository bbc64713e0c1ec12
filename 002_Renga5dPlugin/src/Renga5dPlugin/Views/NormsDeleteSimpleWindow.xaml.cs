/*
 * Code-behind for the simple norms deletion dialog; the window is its own binding source for the
 * classifier parameter deletion flag, and OK closes it with a true result.
 */
using System.Windows;

namespace Renga5dPlugin.Views
{
    public partial class NormsDeleteSimpleWindow : Window
    {
        public NormsDeleteSimpleWindow()
        {
            InitializeComponent();
            this.DataContext = this;
        }

        private void OnButtonOkClick(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
            this.Close();
        }

        public bool NeedToDeleteClassificatorParameter
        {
            get;
            set;
        }
    }
}
