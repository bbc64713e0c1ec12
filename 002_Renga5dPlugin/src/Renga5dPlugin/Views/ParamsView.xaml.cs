using System.Windows.Controls;

namespace Renga5dPlugin.Views
{
	/// <summary>
	/// Interaction logic for ParamsView.xaml
	/// </summary>
	public partial class ParamsView
	{
		/// <summary>
		/// InitializeComponent creates the toggle and the parameter grid from the XAML.
		/// </summary>
		public ParamsView()
		{
			InitializeComponent();
		}
	}
}
