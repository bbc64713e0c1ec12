/*
 * Builds a selection through a filter dialog that starts from the current selection and replaces
 * the host selection when the user confirms. The result stays Cancelled if the dialog is
 * dismissed, becomes Succeeded after the replacement, and is Failed with a log entry on any
 * exception.
 */
namespace Renga5dPlugin.Commands
{
    using System;
    using System.Linq;

    using Gektor.CommonUI.Utils;
    using Renga;
    using Renga5dPlugin.ViewModels;
    using Serilog;

    /// <summary>
    /// The select by filter command
    /// </summary>
    public class SelectByFilterCommand : ICommand5d
    {
        public string DisplayName => "Фильтр";

        public Command5dResult Execute(Application app)
        {
            Command5dResult res = Command5dResult.Cancelled;
            try
            {
                var selection = app.Selection.GetSelectedObjects().OfType<int>();
                var vm = new FilterSelectionWindowViewModel(app.Project, selection);
                WindowExtension.SetOwner(vm.View, app.GetMainWindowHandle());
                if (vm.ShowDialog())
                {
                    // Replaces the current selection rather than adding to it; an empty
                    // SelectedIds clears the selection and still counts as Succeeded.
                    app.Selection.SetSelectedObjects(vm.SelectedIds.ToArray());
                    res = Command5dResult.Succeeded;
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex, "Ошибка при выполнении команды " + DisplayName);
                res = Command5dResult.Failed;
            }

            return res;
        }
    }
}
