/*
 * Exposes one norm parameter's name, value and unit for read-only display, tagged with the layer
 * it came from or -1 for element-level parameters.
 */
using Gektor.Common5d.Norms;
using Gektor.CommonUI.Mvvm;

namespace Renga5dPlugin.ViewModels
{
    public class NormsParameterViewModel : ObservableObject
    {
        private Parameter _source = null;

        public int LayerId { get; }

        public string Name => _source.Name;

        public string Value => _source.Value;

        public string NormUnit => _source.Unit;

        public NormsParameterViewModel(Parameter source, int layerId = -1)
        {
            _source = source;
            LayerId = layerId;
        }
    }
}
