/*
 * Code-behind for the norm corrections window, which only loads its XAML.
 */
using Renga5dPlugin.ViewModels;
using System.Windows;
using System.Windows.Controls;

namespace Renga5dPlugin.Views
{
    public partial class NormCorrectionsWindow : Window
    {
        public NormCorrectionsWindow()
        {
            InitializeComponent();
        }
    }
}
