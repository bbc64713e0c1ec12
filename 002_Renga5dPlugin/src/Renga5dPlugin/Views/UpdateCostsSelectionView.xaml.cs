/*
 * Dialog with itself as data context that exposes SelectedUpdateMode. OK sets DialogResult to
 * true, which closes a modally shown dialog.
 */
using System.Windows;
using Gektor.Common5d.Costs;

namespace Renga5dPlugin.Views
{
	/// <summary>
	/// Interaction logic for UpdateCostsSelectionView.xaml
	/// </summary>
	public partial class UpdateCostsSelectionView
	{
		public CostsUpdateMode SelectedUpdateMode { get; set; }

		public UpdateCostsSelectionView()
		{
			InitializeComponent();
			DataContext = this;
		}

		private void OnButtonOkClick(object sender, RoutedEventArgs e) => DialogResult = true;
	}
}
