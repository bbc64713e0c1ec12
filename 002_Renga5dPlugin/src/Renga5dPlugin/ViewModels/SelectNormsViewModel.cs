using Gektor.CommonUI.Mvvm;
using Renga;
using Renga5dPlugin.Enums;
using Renga5dPlugin.Renga5dExtensions;
using Renga5dPlugin.Views;
using System.Collections.Generic;
using System.Linq;

namespace Renga5dPlugin.ViewModels
{
    /// <summary>
    /// Picks the model's elements by norms when nothing is selected.
    /// </summary>
    public class SelectNormsViewModel : BaseWindowViewModel<SelectNormsWindow>
    {
        private readonly IProject _project;

        public SelectNormsViewModel(IProject project)
        {
            _project = project;
        }

        public NormsSelectionMode SelectedNormsSelectionMode { get; set; } = NormsSelectionMode.SelectAll;

        /// <summary>
        /// The same set that the filter dialog's quick selection gives for the mode.
        /// </summary>
        public List<int> SelectedIds
        {
            get
            {
                switch (SelectedNormsSelectionMode)
                {
                    case NormsSelectionMode.SelectWith:
                        return _project.GetWithNorms(false);
                    case NormsSelectionMode.SelectWithout:
                        return _project.GetWithoutNorms();
                    default:
                        return _project.GetWithNorms(false).Concat(_project.GetWithoutNorms()).Concat(_project.GetExcluded()).ToList();
                }
            }
        }
    }
}
