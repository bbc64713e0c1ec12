/*
 * Holds the Renga entries shown in the selection window and exposes the checked ones as the
 * selection.
 */
using Gektor.CommonUI.Mvvm;
using System.Collections.Generic;
using System.Linq;

namespace Renga5dInstaller
{
  public class SelectRengaWindowViewModel : BaseWindowViewModel<SelectRengaWindow>
  {
    public List<RengaInfoViewModel> RengaVersions { get; }

    /// <summary>
    /// This is evaluated lazily, so it reflects checkbox states at the moment it is enumerated.
    /// </summary>
    public IEnumerable<RengaInfoViewModel> SelectedRengaVersions => RengaVersions.Where(r => r.IsChecked);

    public SelectRengaWindowViewModel(List<RengaInfoViewModel> rengaVersions)
    {
      RengaVersions = rengaVersions;
    }

    /// <summary>
    /// Applying is allowed only while at least one entry is checked.
    /// </summary>
    protected override bool CanApply(object o)
    {
      return RengaVersions.Any(r => r.IsChecked);
    }
  }
}
