/*
 * Backs the window where the user picks a classification entry for the selected model elements.
 * Setting Classificator reads a tab-separated file and rebuilds the tree with a fixed "no set"
 * entry first. It then lists the elements' current keys and pre-selects a tree item. Selections
 * bubble from any node to the roots, where they set SelectedItem. Applying is allowed only for an
 * item with a category or for the "no set" entry. Each NameFilter change reruns the visibility
 * check over the tree.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Windows.Input;
using Gektor.CommonUI.Mvvm;
using Microsoft.Win32;
using Renga5dPlugin.Views;
using Serilog;

namespace Renga5dPlugin.ViewModels
{
	public class ClassificationWindowViewModel : BaseWindowViewModel<ClassificationWindow>
	{
		private const string AllCategoriesName = "Все категории";
		/// <summary>
		/// Name of the inserted first entry, whose Id is empty; incoming keys are also compared
		/// against it.
		/// </summary>
		private const string NoClassificationName = "набор не задан";

		/// <summary>
		/// Element keys as passed in; matching works on a copy, so this list keeps its contents.
		/// </summary>
		private readonly List<string> _rengaElementClassificationKeys;

		private string _classificator;
		private List<string> _elementsClassification;
		private string _selectedElementsClassification;
		private string _nameFilter;

		private ObservableCollection<ClassificationItemViewModel> _items;
		private ClassificationItemViewModel _selectedItem;

		public ICommand SelectClassificatorCommand { get; }
		public ICommand ClearFilterCommand { get; }

		public ClassificationWindowViewModel(
			List<string> classificationKeys,
			int elementsCount,
			string classificatorPath)
		{
			ElementsCount = elementsCount;
			_rengaElementClassificationKeys = classificationKeys;

			// Must follow the key assignment, because the setter builds the tree and matches the
			// keys immediately.
			Classificator = classificatorPath;

			SelectClassificatorCommand = new RelayCommand(_ => OnSelectClassificatorCommand());
			ClearFilterCommand = new RelayCommand(_ => OnClearFilterCommand(), _ => CanClearFilterCommand());
		}

		public string Classificator
		{
			get => _classificator;
			set
			{
				if (Set(ref _classificator, value))
				{
					UpdateClassification();
				}
			}
		}

		public int ElementsCount { get; private set; }

		public List<string> ElementsClassification
		{
			get => _elementsClassification;
			set => Set(ref _elementsClassification, value);
		}

		public string SelectedElementsClassification
		{
			get => _selectedElementsClassification;
			set => Set(ref _selectedElementsClassification, value);
		}

		public string NameFilter
		{
			get => _nameFilter;
			set
			{
				if (Set(ref _nameFilter, value))
				{
					ApplyFilter();
				}
			}
		}

		private void ApplyFilter()
		{
			if (Items == null)
				return;

			foreach (var item in Items)
			{
				// The "no set" entry is left out of filtering and keeps its current visibility.
				if (item.Model.Name == NoClassificationName)
					continue;
				item.CheckVisibility(NameFilter);
			}
		}

		private void OnSelectClassificatorCommand()
		{
			var openFileDlg = new OpenFileDialog
			{
				InitialDirectory = Path.GetDirectoryName(Classificator), Filter = "Файлы наборов норм (*.txt)|*.txt"
			};
			var result = openFileDlg.ShowDialog();
			if (result == true)
			{
				// Clearing the tree first makes resetting the filter cheap, since ApplyFilter
				// returns on null. The path is cleared too, so choosing the same file again
				// still rebuilds the tree.
				Items = null;
				NameFilter = string.Empty;
				_classificator = null;
				Classificator = openFileDlg.FileName;
			}
		}

		private void OnClearFilterCommand()
		{
			NameFilter = string.Empty;
		}

		private bool CanClearFilterCommand()
		{
			return !string.IsNullOrEmpty(NameFilter);
		}

		public ObservableCollection<ClassificationItemViewModel> Items
		{
			get => _items;
			set => Set(ref _items, value);
		}

		public ClassificationItemViewModel SelectedItem
		{
			get => _selectedItem;
			private set => Set(ref _selectedItem, value);
		}

		/// <summary>
		/// A category number of 0 means none, so group nodes without a category cannot be applied.
		/// </summary>
		public bool CanApplySelectedItem => SelectedItem != null &&
		       (SelectedItem.Model.Name == NoClassificationName || SelectedItem.HasCategory);

		protected override bool CanApply(object o)
		{
			return CanApplySelectedItem;
		}

		private void UpdateClassification()
		{
			var vmClassification = BuildClassificationTree(
				ReadVmClassification(Classificator));

			var noClassification = new ClassificationItemViewModel(new ClassificationItem { Name = NoClassificationName });
			// Inserted after the tree is sorted, so it stays first whatever its name.
			vmClassification.Insert(0, noClassification);

			foreach (var item in vmClassification)
			{
				// Only roots are subscribed, and deeper selections arrive through the parents'
				// re-raised events.
				item.SelectedItemChanged += OnSelectedItemChanged;
			}

			UpdateClassificationItems(vmClassification);

			Items = vmClassification;
		}

		private void OnSelectedItemChanged(object sender, ClassificationItemEventArgs e)
		{
			SelectedItem = e.SelectedItem;
		}

		private void UpdateClassificationItems(
			ObservableCollection<ClassificationItemViewModel> classificationTree)
		{
			string selectedItem = string.Empty;
			// Only a single shared key is pre-selected, and not when it equals the "no set" name.
			if (_rengaElementClassificationKeys.Count == 1)
			{
				selectedItem = _rengaElementClassificationKeys.First();
				if (selectedItem == NoClassificationName)
					selectedItem = string.Empty;
			}

			var keyListIn = _rengaElementClassificationKeys.ToList();
			var keyListOut = new List<string>();
			foreach (var item in classificationTree)
			{
				item.UpdateClassificationList(ref keyListIn, ref keyListOut);
			}

			// Keys with no tree entry are listed as "key - ???" and cancel pre-selection. For
			// example, the single key "X9" missing from the file yields ["X9 - ???"].
			if (keyListIn.Any())
			{
				foreach (var i in keyListIn)
				{
					keyListOut.Add(i + " - ???");
				}

				if (!string.IsNullOrEmpty(selectedItem))
				{
					selectedItem = string.Empty;
				}
			}

			ElementsClassification = keyListOut;
			// The first listed entry is shown by default, or null when there are no keys.
			SelectedElementsClassification = ElementsClassification.FirstOrDefault();

			// An empty key matches the first root, the "no set" entry with its empty Id, so that
			// entry gets selected when no single known key applies.
			foreach (var item in classificationTree)
			{
				if (item.SelectItem(selectedItem))
					return;
			}
		}

		private IEnumerable<ClassificationItemViewModel> ReadVmClassification(string classificatorName)
		{
			return ReadClassification(classificatorName)
				.Select(i => new ClassificationItemViewModel(i));
		}

		private static List<ClassificationItem>
			ReadClassification(string classificatorName)
		{
			var classification = new List<ClassificationItem>();
			// A missing file yields an empty list, leaving only the "no set" entry in the tree.
			if (!File.Exists(classificatorName))
				return classification;

			try
			{
				using (var fs = File.OpenRead(classificatorName))
				using (var reader = new StreamReader(fs))
				{
					while (true)
					{
						var line = reader.ReadLine();
						if (line == null)
							break;

						var item = CreateClassificationItem(line);
						if (item != null)
							classification.Add(item);
					}
				}
			}
			catch (Exception ex)
			{
				// On any read failure the error is logged, and lines already read are discarded.
				Log.Error(ex, @"Ошибка чтения файла классификации");
				return new List<ClassificationItem>();
			}

			return classification;
		}

		private static ClassificationItem CreateClassificationItem(string classificationString)
		{
			// Fields are key, name, level and optional category, tab-separated, with quotes
			// trimmed from key and name. For example, "1.2"<tab>"Walls"<tab>2<tab>15 gives Level 2
			// and CategoryId 15. Lines with fewer than three fields or a non-numeric level are
			// skipped. A non-numeric category leaves 0.
			var parts = classificationString.Split('\t');
			if (parts.Length < 3)
				return null;

			if (!uint.TryParse(parts[2], out var level))
				return null;

			var item = new ClassificationItem
			{
				Id = parts[0].Trim('\"'),
				Name = parts[1].Trim('\"'),
				Level = level,
			};

			if (parts.Length > 3)
			{
				if (int.TryParse(parts[3], out var categoryId))
				{
					item.CategoryId = categoryId;
				}
			}

			return item;
		}

		/// <summary>
		/// The flat, file-ordered list becomes a tree by level. The first item takes all following
		/// items of a greater level as its subtree, and the rest are built recursively as its
		/// siblings. For example, levels 1,2,3,1 give two roots, the first holding 2, which holds
		/// 3. An item with a lower level than the first becomes a sibling.
		/// </summary>
		private static ObservableCollection<ClassificationItemViewModel> BuildClassificationTree(
			IEnumerable<ClassificationItemViewModel> vmFlatCollection)
		{
			var knownItems = new List<ClassificationItemViewModel>();

			var firstItem = vmFlatCollection.FirstOrDefault();
			if (firstItem != null)
			{
				knownItems.Add(firstItem);

				vmFlatCollection = vmFlatCollection.Skip(1);
				var topLevel = firstItem.Level;

				var knownChildren = vmFlatCollection.TakeWhile(vm => vm.Level > topLevel);

				firstItem.Children = BuildClassificationTree(knownChildren);
				vmFlatCollection = vmFlatCollection.SkipWhile(vm => vm.Level > topLevel);

				var siblings = BuildClassificationTree(vmFlatCollection);

				knownItems.AddRange(siblings);
			}

			// Each level is sorted by the "Id - Name" string, so, for example, key "10" sorts
			// before "2".
			return new ObservableCollection<ClassificationItemViewModel>(knownItems.OrderBy(vm => vm.Name));
		}
	}
}
