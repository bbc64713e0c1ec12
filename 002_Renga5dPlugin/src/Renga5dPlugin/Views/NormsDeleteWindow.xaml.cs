/*
 * Code-behind for the norms deletion window, which only loads its XAML.
 */
using System.Windows;
using System.Windows.Controls;

namespace Renga5dPlugin.Views
{
    public partial class NormsDeleteWindow : Window
    {
        public NormsDeleteWindow()
        {
            InitializeComponent();
        }
    }
}
