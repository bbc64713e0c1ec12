/*
 * Carries the selected tree item as it is re-raised up through each parent's SelectedItemChanged
 * event.
 */
using System;

namespace Renga5dPlugin.ViewModels
{
	public class ClassificationItemEventArgs : EventArgs
	{
		public ClassificationItemViewModel SelectedItem { get; }

		public ClassificationItemEventArgs(ClassificationItemViewModel item)
		{
			SelectedItem = item;
		}
	}
}
