/*
 * Opens the modal About window for the executing assembly, owned by the Renga main window. Any
 * exception is logged and gives Failed; otherwise the command reports Succeeded, even when the
 * window is simply closed.
 */
using Gektor.Common5d.UI.Views;
using Gektor.CommonUI.Utils;
using Renga;
using Serilog;
using System;
using System.Reflection;

namespace Renga5dPlugin.Commands
{
    public class NormsAboutCommand : ICommand5d
    {
        public string DisplayName => "О программе";

        public Command5dResult Execute(Renga.Application app)
        {
            try
            {
                var dlg = new AboutWindow(Assembly.GetExecutingAssembly());
                dlg.SetOwner(app.GetMainWindowHandle());
                dlg.ShowDialog();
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
