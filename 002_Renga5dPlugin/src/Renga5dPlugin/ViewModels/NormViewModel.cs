/*
 * Wraps a single norm for display. The constructor flattens the norm into label/value rows:
 * general data and resources go into NormProperties, and the correction text goes into
 * NormCorrections. HasCorrection, IsIgnored and FullName read straight from the wrapped norm. The
 * corrections command uses the same norm to open a modal corrections window.
 */
using Gektor.Common5d.Norms;
using Gektor.CommonUI.Mvvm;
using System.Collections.Generic;
using System.Windows.Input;

namespace Renga5dPlugin.ViewModels
{
    public class NormViewModel
    {
        private readonly Norm _source;


        public string FullName => _source.Code + " " + _source.Name;

        public bool HasCorrection => _source.HasCorrection;
        public bool IsIgnored => _source.IsIgnored;

        public List<NormPropertyViewModel> NormProperties { get; } = new List<NormPropertyViewModel>();

        public List<NormPropertyViewModel> NormCorrections { get; } = new List<NormPropertyViewModel>();

        public ICommand ViewCorrectionsCommand { get; }

        public NormViewModel(Norm norm)
        {
            _source = norm;
            ViewCorrectionsCommand = new RelayCommand(OnViewCorrectionsCommand);
            // An ignored norm keeps its command but leaves both lists empty; NormsPanelViewModel
            // hides a layer whose first norm is ignored.
            if (norm.IsIgnored)
            {
                return;
            }

            // Общие свойства

            NormProperties.Add(new NormPropertyViewModel("Часть", norm.NormType));
            NormProperties.Add(new NormPropertyViewModel("Формула", norm.Formula));
            NormProperties.Add(new NormPropertyViewModel("Объём работ", $"{norm.Volume} {norm.Unit}"));

            // Поправки и ресурсы

            if (norm.HasCorrection)
            {
                NormCorrections.Add(new NormPropertyViewModel("Поправка", norm.GetCorrectionString()));
            }
            if (norm.HasResources)
            {
                foreach (var resource in norm.Resources)
                {
                    // Falls back to Basecode when Code is null or whitespace. Resources that must
                    // have a calculated value show Fnorm instead of Norm, and every resource row
                    // goes into NormProperties after the three general rows.
                    string nameStr = string.IsNullOrWhiteSpace(resource.Code) ? resource.Basecode : resource.Code;
                    string normStr = resource.MustHaveCalculatedValue ? resource.Fnorm : resource.Norm;
                    NormProperties.Add(new NormPropertyViewModel(nameStr + " " + resource.Name, normStr + " " + resource.Unit));
                }
            }
        }

        /// <summary>
        /// Opens the dialog modally; nothing here reads its result.
        /// </summary>
        private void OnViewCorrectionsCommand(object obj)
        {
            var wndVm = new NormCorrectionsViewModel
            {
                NormName = _source.Name,
                Corrections = _source.Corrections
            };
            wndVm.ShowDialog();
        }
    }
}
