using System.Windows;
using System.Windows.Controls;

namespace Renga5dPlugin.Views
{
	/// <summary>
	/// Interaction logic for SelectNormsWindow.xaml
	/// </summary>
	public partial class SelectNormsWindow
	{
		/// <summary>
		/// InitializeComponent creates the OK button declared in the XAML.
		/// </summary>
		public SelectNormsWindow()
		{
			InitializeComponent();
		}
	}
}
