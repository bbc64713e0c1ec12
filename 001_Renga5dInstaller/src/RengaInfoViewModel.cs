/*
 * Wraps one RengaInfo for the selection dialog, adding a checkbox state and display text. An entry
 * starts checked exactly when its version meets the minimum.
 */
using Gektor.CommonUI.Mvvm;

namespace Renga5dInstaller
{
  public class RengaInfoViewModel : ObservableObject
  {
    private bool _isChecked;

    public RengaInfo Info { get; }

    public bool IsChecked
    {
      get => _isChecked;
      set => Set(ref _isChecked, value);
    }

    public string RengaName => $"{Info.Name} {Info.VersionMajor}.{Info.VersionMinor}";

    /// <summary>
    /// For example, 5.11 fails because the major parts are equal and 11 &lt; 12, while 5.12 and 6.0
    /// pass.
    /// </summary>
    public bool IsValidRengaVersion 
      => Info.VersionMajor > Constants.MinVersionMajor
         || (Info.VersionMajor == Constants.MinVersionMajor && Info.VersionMinor >= Constants.MinVersionMinor);

    public string Description 
      => IsValidRengaVersion 
         ? RengaName 
         : $"Минимальная поддерживаемая версия Renga {Constants.MinVersionMajor}.{Constants.MinVersionMinor}.";

    public RengaInfoViewModel(RengaInfo info)
    {
      Info = info;
      _isChecked = IsValidRengaVersion;
    }
  }
}
