/*
 * Wraps one classification entry as a node of a selectable, searchable tree. Selection bubbles
 * upward: a parent subscribes to its children when Children is assigned and re-raises their
 * SelectedItemChanged with the same arguments, so a handler on a root hears of a selection at any
 * depth. SelectItem and UpdateClassificationList walk the subtree depth-first by key.
 * CheckVisibility recomputes both visibility flags for a search text.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using Gektor.CommonUI.Mvvm;

namespace Renga5dPlugin.ViewModels
{
	public class ClassificationItemViewModel : ObservableObject
	{
		private ObservableCollection<ClassificationItemViewModel> _children;
		private bool _isSelected;
		private bool _isExpanded;

		// Событие выбора элемента классификации (в том числе в дочерних элементах)
		public event EventHandler<ClassificationItemEventArgs> SelectedItemChanged;

		private bool _visibleChildOrSelf = true;
		private bool _visibleSelf = true;

		public ClassificationItemViewModel(ClassificationItem item)
		{
			Model = item;
		}

		public ClassificationItem Model { get;  }

		public string Name => Model.Id + " - " + Model.Name;

		public uint Level => Model.Level;

		public ObservableCollection<ClassificationItemViewModel> Children
		{
			get => _children;
			set
			{
				// Handlers are attached only when Set reports a change, and only to the children
				// present at that moment.
				if (Set(ref _children, value))
				{
					foreach (var child in _children)
					{
						child.SelectedItemChanged += OnChildSelectedItemChanged;
					}
				}
			}
		}

		// Обработка события изменения выделения элемента классификации в дочернем элементе
		private void OnChildSelectedItemChanged(object sender, ClassificationItemEventArgs e)
		{
			SelectedItemChanged?.Invoke(this, e);
		}

		public bool HasCategory => Model.CategoryId != 0;

		public bool IsSelected
		{
			get => _isSelected;
			set
			{
				Set(ref _isSelected, value);
				// The event fires whenever true is assigned, even if the item was already
				// selected, and never on deselection.
				if (value)
					SelectedItemChanged?.Invoke(this, new ClassificationItemEventArgs(this));
			}
		}

		public bool IsExpanded
		{
			get => _isExpanded;
			set => Set(ref _isExpanded, value);
		}

		public bool SelectItem(string sKey)
		{
			if (Model.Id == sKey)
			{
				IsSelected = true;
				return true;
			}

			if (Children == null)
				return false;

			foreach (var child in Children)
			{
				if (child.SelectItem(sKey))
				{
					// Each ancestor of the match expands on the way back up, and the search stops
					// at the first match.
					IsExpanded = true;
					return true;
				}
			}

			return false;
		}

		public void UpdateClassificationList(
			ref System.Collections.Generic.List<string> keyListIn,
			ref System.Collections.Generic.List<string> keyListOut)
		{
			// A matched key moves from keyListIn to keyListOut as the display name, so a key is
			// reported once. For example, keys ["1.2","9"] and node "1.2" leave ["9"] in and add
			// "1.2 - Walls" out. The walk stops early once no keys remain.
			var theIndex = keyListIn.FindIndex(s => s == Model.Id);
			if (theIndex >= 0)
			{
				keyListOut.Add(Name);
				keyListIn.RemoveAt(theIndex);
			}

			if (Children == null ||
			    !keyListIn.Any())
				return;

			foreach (var child in Children)
			{
				child.UpdateClassificationList(ref keyListIn, ref keyListOut);
			}
		}
		
		public bool VisibleChildOrSelf
		{
			get => _visibleChildOrSelf;
			set => Set(ref _visibleChildOrSelf, value);
		}

		public bool VisibleSelf 
		{
			get => _visibleSelf;
			set => Set(ref _visibleSelf, value);
		}

		public void CheckVisibility(string searchText)
		{
			VisibleSelf = IsVisibleItem(searchText);
			VisibleChildOrSelf = VisibleSelf;
			if (Children == null)
				return;
			foreach (var child in Children)
			{
				child.CheckVisibility(searchText);
				// A parent stays visible when any descendant matches, even if its own name does
				// not. All children are still checked, since each needs its own flags.
				VisibleChildOrSelf |= child.VisibleChildOrSelf;
			}
		}

		private bool IsVisibleItem(string searchText)
		{
			if (string.IsNullOrEmpty(searchText))
				return true;

			if (string.IsNullOrEmpty(Name))
				return false;

			// The substring search runs over the combined "Id - Name" text, so keys match too,
			// ignoring case in the current culture.
			return Name.IndexOf(searchText, StringComparison.CurrentCultureIgnoreCase) >= 0;
		}
	}
}
