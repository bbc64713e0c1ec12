/*
 * Code-behind for the version selection window; it only loads its XAML.
 */
using System.Windows;

namespace Renga5dInstaller
{
  public partial class SelectRengaWindow : Window
  {
    public SelectRengaWindow()
    {
      InitializeComponent();
    }
  }
}
