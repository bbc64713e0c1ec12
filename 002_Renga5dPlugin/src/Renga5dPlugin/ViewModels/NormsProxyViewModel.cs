/*
 * Groups a list of norm view models and parameter view models under an optional caption, forming
 * one section of the norms panel: the element itself, a layer or a reinforcement element. The Has
 * flags derive from the lists and the caption, and each is announced whenever its source property
 * actually changes.
 */
using Gektor.Common5d.Norms;
using Gektor.CommonUI.Mvvm;
using System.Collections.Generic;

namespace Renga5dPlugin.ViewModels
{
    public class NormsProxyViewModel : ObservableObject
    {
        private List<NormViewModel> _norms;
        private List<NormsParameterViewModel> _params;
        private string _elementInfo;


        public List<NormViewModel> Norms
        {
            get => _norms;
            set
            {
                // Set returns true only when the value changed, so HasNorms is raised only then;
                // Params and ElementInfo follow the same pattern.
                if (Set(ref _norms, value))
                {
                    OnPropertyChanged(nameof(HasNorms));
                }
            }
        }

        /// <summary>
        /// A null list and an empty list both read as no norms.
        /// </summary>
        public bool HasNorms => Norms?.Count > 0;

        public List<NormsParameterViewModel> Params
        {
            get => _params;
            set
            {
                if (Set(ref _params, value))
                {
                    OnPropertyChanged(nameof(HasParams));
                }
            }
        }

        public bool HasParams => Params?.Count > 0;


        public string ElementInfo
        {
            get => _elementInfo;
            set
            {
                if(Set(ref _elementInfo, value))
                {
                    OnPropertyChanged(nameof(HasElementInfo));
                }
            }
        }

        public bool HasElementInfo => !string.IsNullOrWhiteSpace(ElementInfo);


        public NormsProxyViewModel()
        {
            // Leaves empty lists and an empty caption rather than nulls, so the panel's first
            // binding finds an empty section.
            Reset();
        }

        public NormsProxyViewModel(List<NormViewModel> norms, List<NormsParameterViewModel> parameters, string elementInfo = null)
        {
            Norms = norms;
            Params = parameters;
            ElementInfo = elementInfo;
        }

        public void Reset()
        {
            Norms = new List<NormViewModel>();
            Params = new List<NormsParameterViewModel>();
            ElementInfo = string.Empty;
        }
    }
}
