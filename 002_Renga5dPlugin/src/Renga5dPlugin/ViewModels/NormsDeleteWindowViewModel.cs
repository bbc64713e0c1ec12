/*
 * Backs the window that picks the elements whose norms are to be deleted, either through a filter
 * dialog or by a quick selection of the project's elements with norms. Each mode keeps its own id
 * list, and ElementIds, ElementsCount and IsValid read whichever list matches
 * SelectedSelectionType, so switching modes swaps the visible selection without losing the other
 * one. The filter dialog gets the last applied filters and a shared cache, and its results come
 * back into ElementIds and the filter fields. Apply is enabled only while the current list is
 * non-empty.
 */
using Gektor.Common.Utils;
using Gektor.CommonUI.Mvvm;
using Renga;
using Renga5dPlugin.Enums;
using Renga5dPlugin.Views;
using System.Collections.Generic;
using System.Text;
using System.Windows.Input;
using Renga5dPlugin.Renga5dExtensions;

namespace Renga5dPlugin.ViewModels
{
    public class NormsDeleteWindowViewModel : BaseWindowViewModel<NormsDeleteWindow>
    {
        private IProject _project;

        /// <summary>
        /// Ids for QuickSelection mode; stays null until that mode is first chosen, and is then
        /// loaded once.
        /// </summary>
        private List<int> _elementIds;

        /// <summary>
        /// Ids returned by the filter dialog, used in FilterSelection mode.
        /// </summary>
        private List<int> _filteredElementIds;

        /// <summary>
        /// Last filters applied in the dialog, keyed by filter name; null means no filters, which
        /// also disables the delete-filters command.
        /// </summary>
        private Dictionary<string, SelectionFilter> _filtersDict;

        private NormsSelectionMode _filtersSelectionMode;

        /// <summary>
        /// One slot per selection mode, all null at start; every filter dialog opened from this
        /// window receives this same dictionary instance.
        /// </summary>
        private Dictionary<NormsSelectionMode, List<int>> _elementsCache;

        public ICommand SelectByFiltersCommand { get; private set; }

        public ICommand DeleteFiltersSelectionCommand { get; private set; }

        public NormsDeleteWindowViewModel(IProject project)
        {
            _project = project;
            SelectByFiltersCommand = new RelayCommand(o => OnSelectByFiltersCommand());
            DeleteFiltersSelectionCommand = new RelayCommand(o => OnDeleteFiltersSelectionCommand(), o => CanDeleteFiltersSelection());
            _elementsCache = new Dictionary<NormsSelectionMode, List<int>>() 
            {
                {NormsSelectionMode.SelectAll, null },
                {NormsSelectionMode.SelectWith, null },
                {NormsSelectionMode.SelectWithout, null },
            };
            // Does nothing under the default FilterSelection type; the full list loads only once
            // the user switches to QuickSelection.
            SelectElements();
        }

        /// <summary>
        /// Reads and writes the list for the current selection type; the setter also raises
        /// ElementsCount and IsValid because both derive from it.
        /// </summary>
        public List<int> ElementIds 
        {
            get 
            {
                if(IsFilterSelectionType)
                {
                    return _filteredElementIds;
                }
                return _elementIds;
            }
            private set 
            {
                if(IsFilterSelectionType)
                {
                    Set(ref _filteredElementIds, value);
                }
                else
                {
                    Set(ref _elementIds, value);
                }
                OnPropertyChanged(nameof(ElementsCount));
                OnPropertyChanged(nameof(IsValid));
            }
        }

        public int ElementsCount
        {
            get
            {
                // A list that has not been loaded yet is reported as zero elements.
                if(ElementIds == null)
                {
                    return 0;
                }
                return ElementIds.Count;
            }
        }

        private bool _needToDeleteClassificatorParameter = false;
        public bool NeedToDeleteClassificatorParameter 
        {
            get => _needToDeleteClassificatorParameter;
            set => Set(ref _needToDeleteClassificatorParameter, value);
        }

        private NormsSelectionType _selectionType = NormsSelectionType.FilterSelection;

        public NormsSelectionType SelectedSelectionType
        {
            get
            {
                return _selectionType;
            }
            set
            {
                // The field is set first so that SelectElements and ElementIds already see the new
                // mode. The later notifications tell the view that ElementIds now points at the
                // other list, even when nothing was loaded.
                Set(ref _selectionType, value);
                OnPropertyChanged(nameof(IsFilterSelectionType));
                if(value == NormsSelectionType.QuickSelection)
                {
                    SelectElements();
                }
                OnPropertyChanged(nameof(ElementIds));
                OnPropertyChanged(nameof(ElementsCount));
                OnPropertyChanged(nameof(IsValid));
            }
        }

        public string AppliedFiltersString
        {
            get
            {
                // Default text when no filters are set; it shows again after the filters are
                // deleted.
                string appliedFiltersString = "Фильтры не установлены";
                if(_filtersDict == null)
                {
                    return appliedFiltersString;
                }
                StringBuilder sb = new StringBuilder();
                sb.AppendLine("Режим: " + EnumExtension.GetDescription(_filtersSelectionMode));
                foreach (KeyValuePair<string, SelectionFilter> kvp in _filtersDict)
                {
                    // Filters left at the sentinel value are not listed, so only filters the user
                    // actually set appear after the mode line.
                    if (kvp.Value.SelectedValue == SelectionFilter.EmptyValue)
                    {
                        continue;
                    }
                    sb.AppendLine(kvp.Key + ": " + kvp.Value.SelectedValue);
                }
                if (sb.Length > 0)
                {
                    appliedFiltersString = "Применённые фильтры:\n" + sb.ToString();
                }
                return appliedFiltersString;
            }
        }

        public bool IsFilterSelectionType 
        {
            get 
            {
                return SelectedSelectionType == NormsSelectionType.FilterSelection;
            }
        }

        public bool IsValid
        {
            get
            {
                return ElementsCount > 0;
            }
        }

        /// <summary>
        /// Apply is allowed only while the current list holds at least one id.
        /// </summary>
        protected override bool CanApply(object o)
        {
            return IsValid;
        }

        private void OnSelectByFiltersCommand()
        {
            // The dialog opens in SelectWith mode and in norms-delete mode, with the previously
            // applied filters so the user can adjust them.
            FilterSelectionWindowViewModel wndViewModel = 
                new FilterSelectionWindowViewModel(_project, 
                                                   _elementsCache, 
                                                   NormsSelectionMode.SelectWith,
                                                   _filtersDict)
                { NormsDeleteMode = true };
            // Setting Owner parents the modal dialog to this window.
            wndViewModel.View.Owner = View;
            bool result = wndViewModel.ShowDialog();
            if(result)
            {
                // Goes through the setter, so it lands in the list of the current selection type
                // and refreshes the count and validity.
                ElementIds = wndViewModel.SelectedIds;
                _filtersDict = wndViewModel.FiltersDictionary;
                _filtersSelectionMode = wndViewModel.SelectedNormsSelectionMode;
                OnPropertyChanged(nameof(AppliedFiltersString));
            }
        }

        private void OnDeleteFiltersSelectionCommand()
        {
            if(_filtersDict == null)
            {
                return;
            }
            var result = System.Windows.MessageBox.Show("Удалить установленные фильтры?", "Предупреждение", System.Windows.MessageBoxButton.YesNo, System.Windows.MessageBoxImage.Warning);
            if(result != System.Windows.MessageBoxResult.Yes)
            {
                return;
            }
            // Clears the current list in place instead of replacing it, so the count and validity
            // are raised by hand below. Nulling the dictionary resets the summary text and
            // disables this command.
            ElementIds.Clear();
            _filtersDict = null;
            OnPropertyChanged(nameof(AppliedFiltersString));
            OnPropertyChanged(nameof(ElementsCount));
            OnPropertyChanged(nameof(IsValid));
        }

        private bool CanDeleteFiltersSelection()
        {
            return _filtersDict != null;
        }

        /// <summary>
        /// Loads the all-elements list only in QuickSelection mode and only while it is still null.
        /// </summary>
        private void SelectElements()
        {
            if(SelectedSelectionType == NormsSelectionType.QuickSelection && _elementIds == null)
            {
                // Runs only in QuickSelection mode, so the setter stores the result in
                // _elementIds.
                ElementIds = _project.GetWithNorms(true);
            }
        }
    }
}
