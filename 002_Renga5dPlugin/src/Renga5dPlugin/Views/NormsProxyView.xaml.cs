using System.Windows;
using System.Windows.Controls;

namespace Renga5dPlugin.Views
{
	/// <summary>
	/// Interaction logic for NormsProxyView.xaml
	/// </summary>
	public partial class NormsProxyView
	{
		/// <summary>
		/// InitializeComponent builds the toggle and the nested ParamsView; the named fields stay
		/// null until it runs.
		/// </summary>
		public NormsProxyView()
		{
			InitializeComponent();
		}
	}
}
