/*
 * Backs a window that narrows a set of Renga model object ids with a quick-selection mode and four
 * drop-down filters (category, type, level, classification), plus an optional estimate-number
 * filter. At construction the project model is scanned once to build dictionaries that map
 * category, type, level, estimate number and classification values to object ids. The base id list
 * for each mode is computed lazily and cached. A filter change or a setter call runs
 * SelectElements, which starts again from the base list, intersects it with each active filter and
 * publishes SelectedIds, ElementsCount and IsValid. Two small view models for norm corrections and
 * for a single norm property row follow.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Gektor.CommonUI.Mvvm;
using Renga;
using Renga5dPlugin.Enums;
using Renga5dPlugin.Renga5dExtensions;
using Renga5dPlugin.Utils;
using Renga5dPlugin.Views;

namespace Renga5dPlugin.ViewModels
{
    public class FilterSelectionWindowViewModel : BaseWindowViewModel<FilterSelectionWindow>
    {
        #region private fields
        private IProject _project;
        /// <summary>
        /// Filters keyed by their Name. SelectElements looks them up by the four name constants
        /// below, so this must be filled before any call with first set to false.
        /// </summary>
        private Dictionary<string, SelectionFilter> _filtersDict;
        private ObservableCollection<SelectionFilter> _filtersCollection;
        private bool _isolateSelection;
        private bool _activeViewOnly;
        private bool _addToExistSelection;
        /// <summary>
        /// Ids that were selected before the window opened. They are merged back into the result
        /// when AddToExistSelection is on.
        /// </summary>
        private IEnumerable<int> _currentSelection;
        private List<int> _selectedIds;

        /// <summary>
        /// These names are both the Name of each SelectionFilter and the keys of _filtersDict.
        /// </summary>
        private readonly string _categoryFilter = "Категория";
        private readonly string _familyTypeFilter = "Типоразмер";
        private readonly string _levelFilter = "Уровень";
        private readonly string _classificationFilter = "Набор норм";
        /// <summary>
        /// Shown to the user in place of the empty classification key, so objects without a
        /// classification can be picked.
        /// </summary>
        private readonly string _noClassificationFilterItem = "<Набор не задан>";
        private bool _estimationNoFilterEnabled;

        /// <summary>
        /// Translated category name to the ids of objects of that object type.
        /// </summary>
        private Dictionary<string, IEnumerable<int>> _categoryDict = new Dictionary<string, IEnumerable<int>>();
        /// <summary>
        /// Translated category name, then object name within that category, to ids. The
        /// category-to-type hierarchy lets the type filter reuse the category choice.
        /// </summary>
        private Dictionary<string, Dictionary<string, IEnumerable<int>>> _typeNamesDict = new Dictionary<string, Dictionary<string, IEnumerable<int>>>();
        /// <summary>
        /// Level name to ids. Objects with no resolvable level fall under the empty-string key.
        /// </summary>
        private Dictionary<string, IEnumerable<int>> _levelDict = new Dictionary<string, IEnumerable<int>>();
        /// <summary>
        /// Estimate number to ids. Objects without norms or without a number fall under the
        /// empty-string key.
        /// </summary>
        private Dictionary<string, IEnumerable<int>> _estNoDict = new Dictionary<string, IEnumerable<int>>();
        private Dictionary<string, IEnumerable<int>> _classifierParamsDict = new Dictionary<string, IEnumerable<int>>();
        private NormsSelectionMode _selectionMode = NormsSelectionMode.SelectWithout;
        /// <summary>
        /// Base id list per quick-selection mode. A null entry means the list is not computed yet.
        /// </summary>
        private Dictionary<NormsSelectionMode, List<int>> _selectionCache = new Dictionary<NormsSelectionMode, List<int>>();

        #endregion

        /// <summary>
        /// Разрешить изоляцию выборки
        /// </summary>
        public bool AllowIsolate { get; private set; } = true;

        /// <summary>
        /// Конструктор с полями для выбора через панель CostEstimation
        /// </summary>
        /// <param name="project"></param>
        /// <param name="currentSelection"></param>
        public FilterSelectionWindowViewModel(IProject project, IEnumerable<int> currentSelection)
        {
            // Pre-seeds a null entry for every enum value, because ApplyQuickSelection reads the
            // cache with the indexer, which would throw on a missing key.
            _project = project;
            _selectionCache = new Dictionary<NormsSelectionMode, List<int>>();
            foreach (NormsSelectionMode mode in Enum.GetValues(typeof(NormsSelectionMode)))
                _selectionCache.Add(mode, null);
            _currentSelection = currentSelection;
            SelectSpecCommand = new RelayCommand((o) => OnSelectSpecCommand());
            // The lookup dictionaries must exist before any filter is built. SelectElements(true)
            // only loads the base list, since no filters exist yet.
            InitializeDicts(project);
            SelectElements(true);
        }

        /// <summary>
        /// Конструктор с полями для выбора через панель нормативов
        /// </summary>
        /// <param name="project"></param>
        /// <param name="elementsCache"></param>
        /// <param name="initialNormsSelectionMode"></param>
        /// <param name="filtersDict">Словарь с предварительно определёнными фильтрами</param>
        public FilterSelectionWindowViewModel(IProject project, Dictionary<NormsSelectionMode, List<int>> elementsCache, NormsSelectionMode initialNormsSelectionMode, Dictionary<string, SelectionFilter> filtersDict = null)
        {
            // This path reuses the caller's cache dictionary by reference. Lists computed here are
            // stored in it, so they are visible to the caller. It must already hold a key for
            // every mode that gets read.
            AllowIsolate = false;
            _project = project;
            _selectionCache = elementsCache;
            _selectionMode = initialNormsSelectionMode;
            _currentSelection = new List<int>();
            InitializeDicts(project);
            // Predefined filters keep their SelectedValue. The handlers are attached to them, and
            // the same objects back the collection shown in the window.
            _filtersDict = filtersDict;
            if (_filtersDict != null)
            {
                InitializeFilterCollection(_filtersDict);
            }

            SelectSpecCommand = new RelayCommand((o) => OnSelectSpecCommand());
            // When predefined filters were passed, first is false, so their saved values are
            // applied immediately. Otherwise only the base list is loaded.
            SelectElements(filtersDict == null);
        }

        private void SelectElements(bool first = false)
        {
            // Every run starts from the unfiltered base list for the current mode, so earlier
            // filter results are never narrowed twice.
            SelectedIds = ApplyQuickSelection(_selectionMode);
            if (!first)
            {
                var cFltr = _filtersDict[_categoryFilter].SelectedValue;
                var ctFltr = _filtersDict[_familyTypeFilter].SelectedValue;
                var lFltr = _filtersDict[_levelFilter].SelectedValue;
                var clFltr = _filtersDict[_classificationFilter].SelectedValue;

                // A chosen type takes precedence over the category, because its ids already lie
                // inside one category group. For example, category "Walls" and type "W1" intersect
                // with _typeNamesDict["Walls"]["W1"] only. The category filter applies alone only
                // when no type is chosen.
                if (!string.IsNullOrEmpty(ctFltr) && ctFltr != SelectionFilter.EmptyValue)
                    SetFamilyTypeFilter();
                else if (!string.IsNullOrEmpty(cFltr) && cFltr != SelectionFilter.EmptyValue)
                    SetCategoryFilter();

                if (!string.IsNullOrEmpty(lFltr) && lFltr != SelectionFilter.EmptyValue)
                    SetLevelFilter();

                if (!string.IsNullOrEmpty(clFltr) && clFltr != SelectionFilter.EmptyValue)
                    SetClassificationFilter();

                if (EstimationNoFilterEnabled)
                    SetEstimationNoFilter();

                // The union happens after filtering, so previously selected ids stay in the result
                // even if they fail the filters.
                if (AddToExistSelection)
                    SelectedIds = SelectedIds.Union(_currentSelection).ToList();
            }
        }

        /// <summary>
        /// Returns the cached list, computing it on first use. SelectAll is the concatenation of
        /// the with-norms, without-norms and excluded lists. For example, [1,2], [3] and [4] give
        /// [1,2,3,4]. Building it also caches the with and without lists as a side effect, but the
        /// excluded list is not cached separately.
        /// </summary>
        private List<int> ApplyQuickSelection(NormsSelectionMode selectionMode)
        {
            switch (selectionMode)
            {
                case NormsSelectionMode.SelectAll:
                    if (_selectionCache[NormsSelectionMode.SelectAll] == null)
                    {
                        var firstList = _selectionCache[NormsSelectionMode.SelectWith] ?? (_selectionCache[NormsSelectionMode.SelectWith] = _project.GetWithNorms(false));
                        var secondList = _selectionCache[NormsSelectionMode.SelectWithout] ?? (_selectionCache[NormsSelectionMode.SelectWithout] = _project.GetWithoutNorms());
                        var thirdlist = _project.GetExcluded();
                        _selectionCache[NormsSelectionMode.SelectAll] = firstList.Concat(secondList).Concat(thirdlist).ToList();
                    }

                    return _selectionCache[NormsSelectionMode.SelectAll];
                case NormsSelectionMode.SelectWith:
                    return _selectionCache[NormsSelectionMode.SelectWith] ?? (_selectionCache[NormsSelectionMode.SelectWith] = _project.GetWithNorms(false));
                case NormsSelectionMode.SelectWithout:
                    return _selectionCache[NormsSelectionMode.SelectWithout] ?? (_selectionCache[NormsSelectionMode.SelectWithout] = _project.GetWithoutNorms());
                default:
                    throw new ArgumentOutOfRangeException("SelectionMode");
            }
        }

        /// <summary>
        /// Built lazily on first read. This also fills _filtersDict, unless the second constructor
        /// already set the collection.
        /// </summary>
        public ObservableCollection<SelectionFilter> FilterCollection => _filtersCollection ?? (_filtersCollection = CreateFilterCollection());


        /// <summary>
        /// The order of the Add calls sets the collection order. The type filter starts with no
        /// values because no category is chosen yet. Building it still evaluates the SelectAll
        /// list, which GetClassificationFilter later reads straight from the cache.
        /// </summary>
        private ObservableCollection<SelectionFilter> CreateFilterCollection()
        {
            var filtersCollection = new ObservableCollection<SelectionFilter>();

            var categoryFilter = GetCategoryFilter();
            categoryFilter.PropertyChanged += OnCategoryChanged;
            filtersCollection.Add(categoryFilter);

            var typeFilter = GetFamilyTypeFilter();
            typeFilter.PropertyChanged += OnFamilyTypeChanged;
            filtersCollection.Add(typeFilter);

            var levelFilter = GetLevelFilter();
            levelFilter.PropertyChanged += OnLevelChanged;
            filtersCollection.Add(levelFilter);

            var cgFilter = GetClassificationFilter();
            cgFilter.PropertyChanged += OnClassificatorChanged;
            filtersCollection.Add(cgFilter);

            // Filter names are distinct constants, so ToDictionary does not meet a duplicate key.
            _filtersDict = filtersCollection.ToDictionary((fltr) => fltr.Name);
            return filtersCollection;
        }

        private void InitializeDicts(IProject project)
        {
            // Only int ids are kept. modelObjects is a deferred query, so each grouping below
            // walks the model collection again.
            var modelObjectsCollection = project.Model.GetObjects();
            var modelObjects = modelObjectsCollection.GetIds().OfType<int>()
                .Select((id) => modelObjectsCollection.GetById(id));
            // Level objects are left out as selectable elements, and only object types listed in
            // TypeUtils.AllObjectTypes are included.
            var filteredCollection = modelObjects
                .Where((o) => o.ObjectType != Renga.ObjectTypes.Level && TypeUtils.AllObjectTypes.ContainsKey(o.ObjectType));

            var objectTypeGroups = filteredCollection.GroupBy((o) => o.ObjectType);
            _categoryDict = objectTypeGroups
                .ToDictionary((g) => Plugin5d.Instance.Translator.Translate(TypeUtils.AllObjectTypes[g.Key]),
                (g) => g.Select((o) => o.Id));
            _typeNamesDict = objectTypeGroups
                .ToDictionary((g) => Plugin5d.Instance.Translator.Translate(TypeUtils.AllObjectTypes[g.Key]),
                (g) => g.GroupBy((gr) => gr.Name)
                .ToDictionary((gt) => gt.Key, (gt) => gt.Select((o) => o.Id)));
            // Level id to level name, used to resolve each object's LevelId into a name.
            var levels = modelObjects.Where((o) => o.ObjectType == Renga.ObjectTypes.Level).ToDictionary((l) => l.Id, (l) => l.Name);
            _levelDict = filteredCollection
                .GroupBy((o) =>
                {
                    // Objects that are not ILevelObject, or that point to an unknown level id, are
                    // grouped under an empty name.
                    if (!(o is ILevelObject levelObject) || !levels.TryGetValue(levelObject.LevelId, out string levelName))
                        return string.Empty;
                    return levelName;
                })
                .ToDictionary((g) => g.Key, (g) => g.Select((o) => o.Id));

            _estNoDict = filteredCollection
                .GroupBy((o) => o.GetNorms()?.EstimateNo ?? string.Empty )
                .ToDictionary((g) => g.Key, (g) => g.Select((o) => o.Id));

            _classifierParamsDict = filteredCollection
                .GroupBy((o) => o.GetClassification5d() ?? string.Empty)
                .ToDictionary((g) => g.Key, (g) => g.Select((o) => o.Id));
        }

        private void InitializeFilterCollection(Dictionary<string, SelectionFilter> filtersDict)
        {
            if (filtersDict == null)
                return;

            GetCategoryFilter();
            GetLevelFilter();
            GetClassificationFilter();

            // Builds the collection from the caller's existing filter objects in the same order as
            // CreateFilterCollection, attaching the same handlers.
            _filtersCollection = new ObservableCollection<SelectionFilter>();
            var categoryFilter = filtersDict[_categoryFilter];
            categoryFilter.PropertyChanged += OnCategoryChanged;
            _filtersCollection.Add(categoryFilter);


            var typeFilter = filtersDict[_familyTypeFilter];
            typeFilter.PropertyChanged += OnFamilyTypeChanged;
            _filtersCollection.Add(typeFilter);

            // _filtersDict is the same dictionary as the parameter here, because the constructor
            // assigns it before this call.
            var levelFilter = _filtersDict[_levelFilter];
            levelFilter.PropertyChanged += OnLevelChanged;
            _filtersCollection.Add(levelFilter);

            var cgFilter = _filtersDict[_classificationFilter];
            cgFilter.PropertyChanged += OnClassificatorChanged;
            _filtersCollection.Add(cgFilter);
        }

        private SelectionFilter GetCategoryFilter()
        {
            // Category names are sorted with the default string comparer. Type, level and
            // classification lists keep dictionary order.
            List<string> categories = _categoryDict.Keys.ToList();
            categories.Sort();
            return new SelectionFilter(_categoryFilter, categories);
        }

        private SelectionFilter GetFamilyTypeFilter(string categoryName = null)
        {
            // An empty filter is returned when the project has no elements, or when no real
            // category is chosen. That leaves the type drop-down with nothing to pick.
            if (ApplyQuickSelection(NormsSelectionMode.SelectAll).Count() == 0
                || string.IsNullOrEmpty(categoryName)
                || categoryName == SelectionFilter.EmptyValue)
                return new SelectionFilter(_familyTypeFilter);
            // The category is matched case-insensitively. Objects with an empty name are not
            // offered as types.
            var key = _typeNamesDict.Keys.FirstOrDefault((k) => string.Equals(k, categoryName, StringComparison.CurrentCultureIgnoreCase));
            if (key == null)
                return new SelectionFilter(_familyTypeFilter);
            var types = _typeNamesDict[key].Keys.Where((k) => !string.IsNullOrEmpty(k)).ToList();
            return new SelectionFilter(_familyTypeFilter, types);
        }

        private SelectionFilter GetLevelFilter()
        {
            // The empty key, meaning objects without a level, is dropped, so the level filter
            // cannot select those objects.
            if (ApplyQuickSelection(NormsSelectionMode.SelectAll).Count() == 0)
                return new SelectionFilter(_levelFilter);
            var levels = _levelDict.Keys.Where((k) => !string.IsNullOrEmpty(k)).ToList();
            return new SelectionFilter(_levelFilter, levels);
        }

        private SelectionFilter GetClassificationFilter()
        {
            // Reads the cache directly, so the SelectAll entry must already be non-null. Callers
            // reach this only after ApplyQuickSelection(SelectAll) has run in an earlier filter
            // builder.
            if (_selectionCache[NormsSelectionMode.SelectAll].Count() == 0)
                return new SelectionFilter(_classificationFilter);
            var classifiers = _classifierParamsDict.Keys.ToList();

            // The empty key is replaced by the placeholder at the front. For example, keys "",
            // "A", "B" become the placeholder, "A", "B".
            classifiers.Remove(string.Empty);

            classifiers.Insert(0, _noClassificationFilterItem);

            return new SelectionFilter(_classificationFilter, classifiers);
        }

        private void SetCategoryFilter()
        {
            var categoryName = _filtersDict[_categoryFilter].SelectedValue;
            // No narrowing happens on an empty selection or with no real choice. A category not
            // found in the dictionary also leaves the selection unchanged.
            if (SelectedIds.Count() == 0 || string.IsNullOrEmpty(categoryName) || categoryName == SelectionFilter.EmptyValue)
                return;

            var key = _categoryDict.Keys.FirstOrDefault((k) => string.Equals(categoryName, k, StringComparison.CurrentCultureIgnoreCase));
            if (!string.IsNullOrEmpty(key))
            {
                SelectedIds = SelectedIds.Intersect(_categoryDict[key]).ToList();
            }
        }

        private void SetFamilyTypeFilter()
        {
            var typeName = _filtersDict[_familyTypeFilter].SelectedValue;
            // Both a type and a category must be chosen, because type names are looked up inside
            // the chosen category. If either is missing, the selection is not narrowed. Both
            // lookups are case-insensitive.
            if (SelectedIds.Count() == 0 || string.IsNullOrEmpty(typeName) || typeName == SelectionFilter.EmptyValue)
                return;

            var cFltr = _filtersDict[_categoryFilter].SelectedValue;
            if (string.IsNullOrEmpty(cFltr) || cFltr == SelectionFilter.EmptyValue)
                return;

            var categoryKey = _typeNamesDict.Keys.FirstOrDefault((k) => string.Equals(cFltr, k, StringComparison.CurrentCultureIgnoreCase));

            if (categoryKey != null)
            {
                var typeKey = (_typeNamesDict[categoryKey]).Keys.FirstOrDefault((k) => string.Equals(typeName, k, StringComparison.CurrentCultureIgnoreCase));
                if (typeKey != null)
                {
                    SelectedIds = SelectedIds.Intersect(_typeNamesDict[categoryKey][typeKey]).ToList();
                }
            }
        }

        private void SetLevelFilter()
        {
            var levelName = _filtersDict[_levelFilter].SelectedValue;
            if (SelectedIds.Count() == 0 || string.IsNullOrEmpty(levelName) || levelName == SelectionFilter.EmptyValue)
                return;

            // Unlike the category and type lookups, this comparison is ordinal and case-sensitive.
            var key = _levelDict.Keys.FirstOrDefault((k) => string.Equals(k, levelName));
            if (key != null)
            {
                SelectedIds = SelectedIds.Intersect(_levelDict[key]).ToList();
            }
        }

        private void SetClassificationFilter()
        {
            var clName = _filtersDict[_classificationFilter].SelectedValue;
            if (SelectedIds.Count() == 0 || string.IsNullOrEmpty(clName) || clName == SelectionFilter.EmptyValue)
                return;

            // The placeholder maps back to the empty key, which selects objects without a
            // classification.
            if (clName == _noClassificationFilterItem)
                clName = string.Empty;

            var key = _classifierParamsDict.Keys.FirstOrDefault((k) => string.Equals(k, clName));
            if (key != null)
            {
                SelectedIds = SelectedIds.Intersect(_classifierParamsDict[key]).ToList();
            }
            else { SelectedIds = new List<int>(); }
        }

        private void SetEstimationNoFilter()
        {
            if (EstimationNoFilterEnabled == false)
                return;

            // Compares the typed text case-insensitively with the estimate numbers. With empty
            // text it matches the empty key, which holds the objects that have no number.
            var key = _estNoDict.Keys.FirstOrDefault((k) => string.Equals(_estimationFilter, k, StringComparison.CurrentCultureIgnoreCase));
            if (key != null)
            {
                SelectedIds = SelectedIds.Intersect(_estNoDict[key]).ToList();
            }
            else { SelectedIds = new List<int>(); }//не нашли в словаре - значит пустое значение, выбирать нечего
        }

        /// <summary>
        /// Text entered for the estimate-number filter. It is read by SetEstimationNoFilter
        /// whenever EstimationNoFilterEnabled is on.
        /// </summary>
        private string _estimationFilter = string.Empty;

        public List<int> SelectedIds
        {
            get => _selectedIds;
            private set
            {
                // Count and validity notifications are raised only when Set reports that the list
                // changed.
                if (Set(ref _selectedIds, value))
                {
                    OnPropertyChanged(nameof(ElementsCount));
                    OnPropertyChanged(nameof(IsValid));
                }
            }
        }

        public Dictionary<string, SelectionFilter> FiltersDictionary => _filtersDict;


        public int ElementsCount => SelectedIds == null ? 0 : SelectedIds.Count;

        public bool IsValid => ElementsCount > 0;

        /// <summary>
        /// A null previous selection yields null from the comparison, which is treated as false.
        /// </summary>
        public bool ExistSelection => _currentSelection?.Count() > 0;

        public bool NormsDeleteMode { get; set; }

        public NormsSelectionMode SelectedNormsSelectionMode
        {
            get => _selectionMode;
            // The setter reruns the whole selection, even when Set reports no change.
            set
            {
                Set(ref _selectionMode, value);
                SelectElements();
            }
        }

        public bool EstimationNoFilterEnabled
        {
            get => _estimationNoFilterEnabled;
            // Turning the estimate filter on or off reruns the selection with the current text.
            set
            {
                Set(ref _estimationNoFilterEnabled, value);
                SelectElements();
            }
        }

        public string EstimationFilter
        {
            get
            {
                return _estimationFilter;
            }
            set
            {
                // Each text change reruns the full selection immediately.
                Set(ref _estimationFilter, value);
                SelectElements();
            }
        }

        public ICommand SelectSpecCommand { get; private set; }

        /// <summary>
        /// Isolation and active-view options only store a value and do not change SelectedIds.
        /// </summary>
        public bool IsolateSelection
        {
            get => _isolateSelection;
            set
            {
                Set(ref _isolateSelection, value);
            }
        }
        
        public bool ActiveViewOnly
        {
            get => _activeViewOnly;
            set
            {
                Set(ref _activeViewOnly, value);
            }
        }

        public bool AddToExistSelection
        {
            get => _addToExistSelection;
            // Toggling this reruns the selection, adding or removing the earlier ids.
            set
            {
                Set(ref _addToExistSelection, value);
                SelectElements();
            }
        }
        
        /// <summary>
        /// Only the type filter's choices are rebuilt here. The ids are recomputed in the other
        /// handlers, not by this one.
        /// </summary>
        private void OnCategoryChanged(object sender, PropertyChangedEventArgs args)
        {
            var typeFilter = GetFamilyTypeFilter(_filtersDict[_categoryFilter].SelectedValue);
            _filtersDict[_familyTypeFilter].Values = typeFilter.Values;
        }

        /// <summary>
        /// Type, level and classification changes each rerun the full selection from the base list.
        /// </summary>
        private void OnFamilyTypeChanged(object sender, PropertyChangedEventArgs args)
        {
            SelectElements();
        }

        private void OnLevelChanged(object sender, PropertyChangedEventArgs args)
        {
            SelectElements();
        }

        private void OnClassificatorChanged(object sender, PropertyChangedEventArgs args)
        {
            SelectElements();
        }

        void OnSelectSpecCommand()
        {
        }
    }

    /// <summary>
    /// Plain data holder for the corrections window: a norm name and its list of corrections.
    /// </summary>
    public class NormCorrectionsViewModel : BaseWindowViewModel<NormCorrectionsWindow>
    {
        public NormCorrectionsViewModel()
        { }

        public string NormName { get; set; }

        public List<Gektor.Common5d.Norms.Correction> Corrections { get; set; }
    }

    public class NormPropertyViewModel
    {
        /// <summary>
        /// A null error becomes an empty string, so IsValid is true when no error is given.
        /// </summary>
        public NormPropertyViewModel(string name, string value, string errorInfo = null)
        {
            Name = name;
            Value = value;
            ErrorInfo = errorInfo ?? string.Empty;
        }

        public string Name { get; }

        public string Value { get; }

        public bool IsValid => string.IsNullOrEmpty(ErrorInfo);

        public string ErrorInfo { get; }
    }
}
