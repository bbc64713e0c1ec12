/*
 * Shows the settings dialog owned by the host main window. When the user confirms, the category
 * map from the view model is saved; when the dialog is dismissed, nothing is saved and the result
 * is Cancelled. Exceptions are logged and reported as Failed.
 */
namespace Renga5dPlugin.Commands
{
    using System;

    using Gektor.CommonUI.Utils;
    using Renga;
    using Renga5dPlugin.Settings;
    using Renga5dPlugin.ViewModels;
    using Serilog;

    /// <summary>
    /// The settings command
    /// </summary>
    public class NormsSettingsCommand : ICommand5d
    {
        public string DisplayName => "Настройки";

        public Command5dResult Execute(Application app)
        {
            try
            {

                var vm = new SettingsWindowViewModel();
                WindowExtension.SetOwner(vm.View, app.GetMainWindowHandle());
                if (!vm.ShowDialog())
                {
                    return Command5dResult.Cancelled;
                }

                // Updates settings
                XmlSettings.SaveDisabledCategories(vm.GetCategoriesDisabledDict());
            }
            catch (Exception ex)
            {
                Log.Error(ex, "Ошибка при выполнении команды " + DisplayName);
                return Command5dResult.Failed;
            }

            return Command5dResult.Succeeded;
        }
    }
}
