/*
 * Feeds the norms side panel with what is known about the current selection. Update is the entry
 * point: it clears the previous state, builds detailed norm and parameter view models only when
 * exactly one element with norms is selected out of one in total, and otherwise fills only the
 * summary text. The private builders write straight into the backing fields, so Update raises
 * change notifications for the displayed properties at the end, after the fields are filled.
 * Element-level, per-layer and reinforcement norms are kept in separate view models, so the panel
 * can show each section only when it has content.
 */
using Gektor.Common5d;
using Gektor.Common5d.Norms;
using Gektor.Common5d.Norms.Extensions;
using Gektor.Common5d.Utils;
using Gektor.CommonUI.Mvvm;
using Renga5dPlugin.Norms;
using Renga5dPlugin.Views;
using System;
using System.Collections.Generic;
using System.Linq;


namespace Renga5dPlugin.ViewModels
{
    public class NormsPanelViewModel : BaseWindowViewModel<NormsPanel> 
    {
        private readonly bool _isAutonomusMode = RegistryTools.IsAutonomusMode();

        private string _estimateNo;

        private string _classificationParameterName;

        private string _classificationParameterValue;

        private List<NormsElementProxyEx> _elements;

        /// <summary>
        /// Starts as an empty view model, so HasElementNorms can be read before the first Update;
        /// UpdateProxiesView replaces this instance.
        /// </summary>
        private NormsProxyViewModel _elementNorms = new NormsProxyViewModel();

        private List<NormsProxyViewModel> _layersNorms = new List<NormsProxyViewModel>();

        private List<NormsProxyViewModel> _reinforcementNorms = new List<NormsProxyViewModel>();

        private string _elementDescription;
       




        public string EstimateNo
        {
            get => _estimateNo;
            set => Set(ref _estimateNo, value);
        }

        public string ClassificationParameterName
        {
            get => _classificationParameterName;
            set => Set(ref _classificationParameterName, value);
        }

        public string ClassificationParameterValue
        {
            get => _classificationParameterValue;
            set => Set(ref _classificationParameterValue, value);
        }

        public List<NormsElementProxyEx> Elements
        {
            get => _elements;
            set => Set(ref _elements, value);
        }

        public NormsProxyViewModel ElementNorms
        {
            get => _elementNorms;
            set => Set(ref _elementNorms, value);
        }

        public List<NormsProxyViewModel> LayersNorms
        {
            get => _layersNorms;
            set => Set(ref _layersNorms, value);
        }

        public string ElementDescription
        {
            get => _elementDescription;
            set => Set(ref _elementDescription, value);
        }

        public bool HasNorms => HasElementNorms || HasLayerNorms;

        /// <summary>
        /// The element section counts as present when it has norms or user parameters; parameters
        /// alone are enough.
        /// </summary>
        public bool HasElementNorms => _elementNorms != null && (_elementNorms.HasNorms || _elementNorms.HasParams);

        public bool HasLayerNorms => LayersNorms?.Count > 0;

        public List<NormsProxyViewModel> ReinforcementNorms
        {
            get => _reinforcementNorms;
            set => Set(ref _reinforcementNorms, value);
        }

        public bool HasReinforcementNorms => ReinforcementNorms?.Count > 0;

        public NormsPanelViewModel()
        {
        }

        /// <summary>
        /// overallCount is the number of selected elements in total, and elements holds only those
        /// with norms; classificatorValues must not be null. Example: if 3 of 5 selected elements
        /// have norms, the text reads "Выбрано элементов с нормами: 3 из 5"; with 3 of 3, the "из"
        /// part is omitted.
        /// </summary>
        public void Update(List<NormsElementProxyEx> elements, int overallCount, List<string> classificatorValues)
        {
            _elements = elements;
            // The previous selection is cleared before the new one is built; when no single
            // element is shown, these emptied objects are what the panel displays.
            _elementNorms.Reset();
            _layersNorms.Clear();
            _reinforcementNorms.Clear();
            _elementDescription = string.Empty;
            // Both counts must be 1. One element with norms among four selected falls through to
            // the count text "1 из 4", without details.
            if (elements?.Count == 1 && overallCount == 1)
            {
                NormsElementProxyEx elementEx = elements.First();
                UpdateProxiesView(elementEx);
                _elementDescription = "Выбран 1 элемент с нормами";
            }
            else if (elements?.Count > 0)
            {
                _elementDescription = $"Выбрано элементов с нормами: {elements.Count}" +
                    (overallCount != elements.Count ? $" из {overallCount}" : string.Empty);
            }
            else
            {
                _elementDescription = "Не выбрано элементов с нормами";
            }

            EstimateNo = GetEstimateNo(elements);
            ClassificationParameterName = SettingsInterop.GetClassificationParameterName();
            // Shows the value only when there is at most one; with several values the field is
            // blank, and with none FirstOrDefault gives null.
            ClassificationParameterValue = classificatorValues.Count() > 1 ? string.Empty : classificatorValues.FirstOrDefault();
            // These notifications are needed because the fields above were written directly,
            // bypassing Set.
            OnPropertyChanged(nameof(Elements));
            OnPropertyChanged(nameof(ElementNorms));
            OnPropertyChanged(nameof(LayersNorms));
            OnPropertyChanged(nameof(HasLayerNorms));
            OnPropertyChanged(nameof(HasElementNorms));
            OnPropertyChanged(nameof(HasNorms));
            OnPropertyChanged(nameof(ElementDescription));
            OnPropertyChanged(nameof(ReinforcementNorms));
            OnPropertyChanged(nameof(HasReinforcementNorms));
        }

        /// <summary>
        /// Returns the single estimate number shared by the elements, ignoring blank ones. Example:
        /// "A", "", "A" gives "A"; "A" and "B" give an empty string, as does a list with only blank
        /// numbers.
        /// </summary>
        private string GetEstimateNo(ICollection<NormsElementProxyEx> normElements)
        {
            if(normElements == null || !normElements.Any())
            {
                return string.Empty;
            }
            var estimateNumbers = normElements
                .Select(e => e.EstimateNo)
                .Where(s => !string.IsNullOrWhiteSpace(s))
                .Distinct()
                .ToList();
            if(estimateNumbers.Count() != 1)
            {
                return string.Empty;
            }
            return estimateNumbers.First();
        }



        /// <summary>
        /// Обновление отображения информации об элементе или слоях
        /// </summary>
        /// <param name="elementEx">Текущий элемент</param>
        private void UpdateProxiesView(NormsElementProxyEx elementEx)
        {

            // The top-level element fills the element and layer sections, and reinforcement
            // elements fill their own section; either part may be absent.
            NormsElementProxy element = elementEx.GetTopLevelElement();
            if(element != null)
            {
                UpdateProxiesView(element);
            }
            var reinforcementElements = elementEx.GetReinforcementElements();
            if(reinforcementElements?.Count > 0)
            {
                UpdateReinforcementProxiesView(reinforcementElements);
            }
        }

        private void UpdateProxiesView(NormsElementProxy element)
        {

            var elementParamVmList = new List<NormsParameterViewModel>();
            foreach (var param in element.UserParameters)
            {
                var paramVm = new NormsParameterViewModel(param);
                elementParamVmList.Add(paramVm);
            }

            // Keyed by the layer id parsed from its text id, with -1 for ids that do not parse;
            // Add throws if two layers map to the same key.
            var layersParamsViewModels = new Dictionary<int, List<NormsParameterViewModel>>();
            if (element.Layers?.Count > 0)
            {
                foreach (var layer in element.Layers)
                {
                    int layerId = -1;
                    if (!int.TryParse(layer.LayerId, out layerId))
                    {
                        layerId = -1;
                    }
                    var parameters = new List<NormsParameterViewModel>();
                    foreach (var param in layer.Parameters)
                    {
                        var paramVm = new NormsParameterViewModel(param, layerId);
                        parameters.Add(paramVm);
                    }
                    layersParamsViewModels.Add(layerId, parameters);
                }
            }

            var elementProxyViewModels = new List<NormViewModel>();
            var layerNormsViewModels = new Dictionary<int, List<NormViewModel>>();
            // Groups norms by their parsed layer id; norms without a numeric layer id fall into
            // group -1.
            var sortedNorms = from norm in element.Norms
                              group norm by (int.TryParse(norm.LayerId, out int id) ? id : -1) into newNormsGroup
                              select newNormsGroup;
            foreach (var newNorms in sortedNorms)
            {
                var normsVmList = new List<NormViewModel>();
                foreach (var norm in newNorms)
                {
                    normsVmList.Add(new NormViewModel(norm));
                }
                
                // Any negative key, not only -1, is treated as element level.
                if (newNorms.Key < 0)
                {
                    elementProxyViewModels = normsVmList;
                }
                else
                {
                    layerNormsViewModels.Add(newNorms.Key, normsVmList);
                }
            }
            _elementNorms = new NormsProxyViewModel(elementProxyViewModels, elementParamVmList);
            _layersNorms = new List<NormsProxyViewModel>();
            // Layers are walked in the element's own order rather than in group order. A layer id
            // with no norms or parameters gets empty lists.
            if (layerNormsViewModels.Count > 0 || layersParamsViewModels.Count > 0)
            {
                foreach (var layer in element.Layers)
                {
                    int id = int.TryParse(layer.LayerId, out int res) ? res : -1;
                    var normsVmList = new List<NormViewModel>();
                    if (layerNormsViewModels.ContainsKey(id))
                    {
                        normsVmList = layerNormsViewModels[id];
                    }
                    var parameters = new List<NormsParameterViewModel>();
                    if (layersParamsViewModels.ContainsKey(id))
                    {
                        parameters = layersParamsViewModels[id];
                    }

                    // A layer is shown if it has norms or parameters, unless its first norm is
                    // ignored. Example: a layer with parameters but no norms is shown, while a
                    // layer whose first norm has IsIgnored set is hidden even if it has
                    // parameters.
                    if((normsVmList.Count > 0 || parameters.Count > 0) &&
                        !(normsVmList.Count > 0 && normsVmList.First().IsIgnored))
                    {
                        _layersNorms.Add(new NormsProxyViewModel(normsVmList, parameters, layer.GetLayerName()));
                    }
                }
            }

        }

        /// <summary>
        /// Builds one section per reinforcement element, captioned with ElementName, and skips
        /// elements with neither norms nor parameters. Unlike the layer path, norms are not grouped
        /// by layer here and ignored norms are not filtered out.
        /// </summary>
        private void UpdateReinforcementProxiesView(List<NormsElementProxy> reinforcementElements)
        {
            var reinforcementNorms = new List<NormsProxyViewModel>();
            foreach (var el in reinforcementElements)
            {

                var elementParamVmList = new List<NormsParameterViewModel>();
                foreach (var param in el.UserParameters)
                {
                    var paramVm = new NormsParameterViewModel(param);
                    elementParamVmList.Add(paramVm);
                }

                var elementProxyViewModels = new List<NormViewModel>();
                foreach (var norm in el.Norms)
                {
                    elementProxyViewModels.Add(new NormViewModel(norm));
                }
                if(elementProxyViewModels.Count > 0 || elementParamVmList.Count > 0)
                {
                    reinforcementNorms.Add(new NormsProxyViewModel(elementProxyViewModels, elementParamVmList, el.ElementName));
                }
            }
            // Replaces the list that Update cleared; Update announces the change.
            _reinforcementNorms = reinforcementNorms;
        }
    }
}
