/*
 * Shows a string-keyed cost summary with itself as data context. It stretches the last grid column
 * to fill the list and copies the summary to the clipboard as tab-separated text.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Gektor.Common5d.Costs;

namespace Renga5dPlugin.Views
{
	/// <summary>
	/// Interaction logic for ShowCostsView.xaml
	/// </summary>
	public partial class ShowCostsView
	{
		public Dictionary<string, CostInfoCounter<string>> Costs { get; }

		public ShowCostsView(Dictionary<string, CostInfoCounter<string>> costsSummary)
		{
			InitializeComponent();
			// Costs is assigned before DataContext, since the get-only property raises no change
			// notification for the binding.
			Costs = costsSummary;
			DataContext = this;
		}

		private void ListView_SizeChanged(object sender, SizeChangedEventArgs e)
		{
			if (sender is ListView lv)
			{
				// The vertical scroll-bar width is subtracted whether or not one is shown. For
				// example, a list 500 wide with a bar of 17 and columns of 200 and 100 leaves 183
				// for the last column.
				var gridViewWidth = lv.ActualWidth - SystemParameters.VerticalScrollBarWidth;
				if (lv.View is GridView gv)
				{
					var lastColumnIndex = gv.Columns.Count - 1;
					for (var i = 0; i < lastColumnIndex; i++)
					{
						gridViewWidth -= gv.Columns[i].ActualWidth;
					}

					gv.Columns[lastColumnIndex].Width = gridViewWidth;
				}
			}
		}

		private void CopyClipButton_Click(object sender, RoutedEventArgs e)
		{
			// One line per key, holding the key, value and count separated by tabs.
			var committedCosts = string.Join(System.Environment.NewLine, 
				Costs.Select(c => $"{c.Key}\t{c.Value.Value}\t{c.Value.Count}"));
			Clipboard.SetData(DataFormats.UnicodeText, committedCosts);
			MessageBox.Show("Успешно скопировано", Title);
		}
	}
}
