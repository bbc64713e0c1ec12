/*
 * Installs the plugin by writing its manifest into chosen Renga editions. It reads the manifest
 * next to the running executable and fills in the dll path. It then finds installed editions
 * through the registry and lets the user tick them in a dialog. The manifest is written into each
 * ticked edition's plugin folder, and any exception along the way is reported in a message box.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows;

namespace Renga5dInstaller
{
  internal class Program
  {
    [STAThread]
    private static void Main(string[] args)
    {
      try
      {
        // GetManifest returns null after showing its own error when a file is missing, so nothing
        // further happens here.
        var manifestContent = GetManifest();

        if (!string.IsNullOrEmpty(manifestContent))
        {
          // Поиск установленных версий Renga
          var rengaVersions = RegistryTools.GetInstalledRengas();

          if (!rengaVersions.Any())
          {
            MessageBox.Show("Установленная Renga не найдена!", Constants.ProductName, MessageBoxButton.OK, MessageBoxImage.Hand);
            return;
          }

          // Создание и показ диалога выбора версий Renga для установки плагина
          var infoVMs = rengaVersions.Select(r => new RengaInfoViewModel(r)).ToList();

          // This only warns; the dialog still opens, and too-old versions start unchecked.
          if (!infoVMs.Any(r => r.IsValidRengaVersion))
            MessageBox.Show($"Для работы плагина необходимо обновить Renga!\nМинимальная поддерживаемая версия Renga {Constants.MinVersionMajor}.{Constants.MinVersionMinor}.",
              Constants.ProductName, MessageBoxButton.OK, MessageBoxImage.Hand);

          var dialogVM = new SelectRengaWindowViewModel(infoVMs);
          // A false result means the dialog closed without applying, and nothing is written.
          var result = dialogVM.ShowDialog();

          if (result)
          {
            var selectedVersions = dialogVM.SelectedRengaVersions.Select(r => r.Info).ToList();

            var installedRengaNames = new List<string>();

            foreach (var rengaInfo in selectedVersions)
            {
              // The Plugins\Renga5dPlugin folder may not exist yet, and CreateDirectory also
              // creates any missing parents. WriteAllText then replaces any manifest already
              // there.
              var directory = Path.GetDirectoryName(rengaInfo.TargetManifestPath);
              if (!Directory.Exists(directory))
                Directory.CreateDirectory(directory);

              File.WriteAllText(rengaInfo.TargetManifestPath, manifestContent);

              installedRengaNames.Add(rengaInfo.Name);
            }

            if (installedRengaNames.Count > 0)
            {
              MessageBox.Show($"Плагин {Constants.ProductName} успешно установлен в {string.Join(", ", installedRengaNames)}!",
                Constants.ProductName, MessageBoxButton.OK, MessageBoxImage.Information);
            }
            else
            {
              MessageBox.Show($"Не выбраны версии Renga для установки!",
                Constants.ProductName, MessageBoxButton.OK, MessageBoxImage.Information);
            }
          }
        }
      }
      catch (Exception ex)
      {
        MessageBox.Show($"Ошибка при установке плагина {Constants.ProductName}!\n{ex.Message}", Constants.ProductName, MessageBoxButton.OK, MessageBoxImage.Hand);
      }
    }

    private static string GetManifest()
    {
      // Получение dll и манифеста плагина
      var currentDir = GetCurrentDirectory();

      // For example, "Renga5dPlugin.rndesc" becomes "Renga5dPlugin.dll", so the dll must sit
      // beside the manifest under the same base name.
      var dllName = Path.ChangeExtension(Constants.ManifestFileName, "dll");
      var dllPath = Path.Combine(currentDir, dllName);
      if (!File.Exists(dllPath))
      {
        MessageBox.Show($"Dll плагина не найдена!", Constants.ProductName, MessageBoxButton.OK, MessageBoxImage.Hand);
        return null;
      }

      var manifestPath = Path.Combine(currentDir, Constants.ManifestFileName);

      if (!File.Exists(manifestPath))
      {
        MessageBox.Show($"Манифест плагина не найден!", Constants.ProductName, MessageBoxButton.OK, MessageBoxImage.Hand);
        return null;
      }

      var manifestContent = File.ReadAllText(manifestPath);
      // The installed manifest points back at the dll in the installer's directory, because the
      // dll itself is not copied anywhere.
      return manifestContent.Replace("#PATH_TO_PLUGIN#", dllPath);
    }

    private static string GetCurrentDirectory()
    {
      // The assembly's own location is used, so files are found beside the executable whatever the
      // working directory is.
      return Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
    }
  }
}
