/*
 * Finds installed Renga editions by opening each known product's uninstall key under HKLM. From
 * each key it reads InstallLocation plus the VersionMajor and VersionMinor values. An edition is
 * returned only when its key exists with a non-empty install location. Its manifest target is
 * built as InstallLocation\Plugins\Renga5dPlugin\Renga5dPlugin.rndesc.
 */
using Microsoft.Win32;
using System.Collections.Generic;
using System.IO;

namespace Renga5dInstaller
{
  internal static class RegistryTools
  {
    private const string UninstallRegistryKey = "SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Uninstall\\";

    /// <summary>
    /// Maps each edition's display name to its uninstall key name. The display name ends up in the
    /// dialog and in the success message.
    /// </summary>
    private static readonly Dictionary<string, string> _rengaProductKeys = new Dictionary<string, string>
    {
      { "Renga", "{5D8B0F17-3185-442D-8558-713A25BD4541}" },

      { "Renga Standard", "{5129DC7E-FC1E-45DD-B9C9-82940798C85E}" },
      { "Renga Professional", "{AD5DA106-F1CF-453A-9E44-510164E2F932}" },
    };

    public static List<RengaInfo> GetInstalledRengas()
    {
      var result = new List<RengaInfo>();

      foreach (var keyPair in _rengaProductKeys)
      {
        var targetManifestPath = GetTargetManifestPath(keyPair.Value);
        // Editions without an uninstall key or without an InstallLocation are skipped before their
        // version is read.
        if (!string.IsNullOrEmpty(targetManifestPath))
        {
          var version = GetRengaVersion(keyPair.Value);
          if (version != null)
            result.Add(new RengaInfo
            {
              Name = keyPair.Key,
              TargetManifestPath = targetManifestPath,
              VersionMajor = version.Value.VersionMajor,
              VersionMinor = version.Value.VersionMinor,
            });
        }
      }
      return result;
    }

    private static string GetTargetManifestPath(string productKey)
    {
      string result = null;
      // OpenSubKey yields null for an absent key, and the null-conditional call then leaves the
      // result null.
      using (var uninstallSubKey = Registry.LocalMachine.OpenSubKey(UninstallRegistryKey + productKey))
      {
        var installLocation = uninstallSubKey?.GetValue("InstallLocation") as string;
        if (!string.IsNullOrEmpty(installLocation))
          result = Path.Combine(installLocation, "Plugins", "Renga5dPlugin", Constants.ManifestFileName);
      }

      return result;
    }

    /// <summary>
    /// This returns null only when the key is absent. Both values must be stored as integers for
    /// the unboxing casts to succeed.
    /// </summary>
    private static (int VersionMajor, int VersionMinor)? GetRengaVersion(string productKey)
    {
      using (var uninstallSubKey = Registry.LocalMachine.OpenSubKey(UninstallRegistryKey + productKey))
      {
        if (uninstallSubKey != null)
          return (
            (int)uninstallSubKey.GetValue("VersionMajor"),
            (int)uninstallSubKey.GetValue("VersionMinor")
            );
      }

      return null;
    }
  }
}
