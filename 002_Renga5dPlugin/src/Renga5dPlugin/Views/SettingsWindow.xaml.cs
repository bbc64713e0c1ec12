using System.Windows;
using System.Windows.Controls;

namespace Renga5dPlugin.Views
{
	/// <summary>
	/// Interaction logic for SettingsWindow.xaml
	/// </summary>
	public partial class SettingsWindow
	{
		/// <summary>
		/// InitializeComponent builds the tab control and the category tree declared in the XAML.
		/// </summary>
		public SettingsWindow()
		{
			InitializeComponent();
		}
	}
}
