using System.Windows;
using System.Windows.Controls;

namespace Renga5dPlugin.Views
{
	/// <summary>
	/// Interaction logic for NormView.xaml
	/// </summary>
	public partial class NormView
	{
		/// <summary>
		/// InitializeComponent creates the toggle and both grids; their named fields are null
		/// before this call.
		/// </summary>
		public NormView()
		{
			InitializeComponent();
		}
	}
}
