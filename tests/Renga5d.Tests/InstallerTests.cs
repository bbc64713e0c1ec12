/*
 * Checks two installer pieces: which local-machine uninstall entries
 * RegistryTools.GetInstalledRengas reports as Renga installations, and how RengaInfoViewModel
 * judges version numbers. The registry test writes real keys under HKEY_LOCAL_MACHINE, so it needs
 * rights to write there. Its finally block removes both keys whatever the asserts do. The
 * view-model test checks each side of the 5.12 minimum and one higher major version.
 */
using Microsoft.Win32;
using Renga5dInstaller;
using System.IO;
using Xunit;

namespace Renga5d.Tests
{
  public class InstallerTests
  {
    private const string UninstallKey = "SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Uninstall\\";
    private const string RengaKey = "{5D8B0F17-3185-442D-8558-713A25BD4541}";
    private const string StandardKey = "{5129DC7E-FC1E-45DD-B9C9-82940798C85E}";

    [Fact]
    public void GetInstalledRengas_ListsEditionsWithInstallLocationOnly()
    {
      var installLocation = Path.Combine(Path.GetTempPath(), "Renga");
      try
      {
        // Only this entry gets an InstallLocation. The second key has version values but no
        // location, so a single result shows that such an entry is skipped.
        using (var key = Registry.LocalMachine.CreateSubKey(UninstallKey + RengaKey))
        {
          key.SetValue("InstallLocation", installLocation);
          key.SetValue("VersionMajor", 5, RegistryValueKind.DWord);
          key.SetValue("VersionMinor", 12, RegistryValueKind.DWord);
        }
        using (var key = Registry.LocalMachine.CreateSubKey(UninstallKey + StandardKey))
        {
          key.SetValue("VersionMajor", 6, RegistryValueKind.DWord);
          key.SetValue("VersionMinor", 0, RegistryValueKind.DWord);
        }

        var rengas = RegistryTools.GetInstalledRengas();

        var renga = Assert.Single(rengas);
        Assert.Equal("Renga", renga.Name);
        Assert.Equal(5, renga.VersionMajor);
        Assert.Equal(12, renga.VersionMinor);
        // The manifest path is InstallLocation joined with Plugins, Renga5dPlugin and
        // Renga5dPlugin.rndesc, for example
        // %TEMP%\Renga\Plugins\Renga5dPlugin\Renga5dPlugin.rndesc.
        Assert.Equal(Path.Combine(installLocation, "Plugins", "Renga5dPlugin", "Renga5dPlugin.rndesc"), renga.TargetManifestPath);
      }
      finally
      {
        // Passing false keeps DeleteSubKeyTree from throwing when a key is missing, so cleanup
        // still works if setup stopped part-way.
        Registry.LocalMachine.DeleteSubKeyTree(UninstallKey + RengaKey, false);
        Registry.LocalMachine.DeleteSubKeyTree(UninstallKey + StandardKey, false);
      }
    }

    [Fact]
    public void RengaInfoViewModel_AcceptsVersionsFrom512()
    {
      // 5.11 sits just below the boundary. It is invalid, left unchecked, and described by the
      // minimum-version message instead of its name and number.
      var old = new RengaInfoViewModel(new RengaInfo { Name = "Renga", VersionMajor = 5, VersionMinor = 11 });
      Assert.False(old.IsValidRengaVersion);
      Assert.False(old.IsChecked);
      Assert.Equal("Минимальная поддерживаемая версия Renga 5.12.", old.Description);

      // 5.12 is the boundary itself. 6.0 shows that a higher major version passes even though its
      // minor 0 is below 12, so the check cannot compare minors alone.
      foreach (var (major, minor) in new[] { (5, 12), (6, 0) })
      {
        var vm = new RengaInfoViewModel(new RengaInfo { Name = "Renga Professional", VersionMajor = major, VersionMinor = minor });
        Assert.True(vm.IsValidRengaVersion);
        Assert.True(vm.IsChecked);
        Assert.Equal($"Renga Professional {major}.{minor}", vm.Description);
      }
    }
  }
}
