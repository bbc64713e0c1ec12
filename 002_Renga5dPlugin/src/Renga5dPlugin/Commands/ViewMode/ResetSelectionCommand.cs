/*
 * Restores the selection remembered when view mode was entered. A null or empty stored array
 * leaves the selection unchanged and returns Cancelled, because the null-conditional Length
 * compares as not greater than zero when the array is null.
 */
namespace Renga5dPlugin.Commands.ViewMode
{
    using System;

    using Renga;
    using Serilog;

    internal class ResetSelectionCommand : ICommand5d
    {
        public string DisplayName => "Показать исходные элементы";

        public Command5dResult Execute(Application app)
        {
            try
            {
                if (Plugin5d.ActiveSelectionInViewMode?.Length > 0)
                {
                    app.Selection.SetSelectedObjects(Plugin5d.ActiveSelectionInViewMode);
                    return Command5dResult.Succeeded;
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex, "Ошибка выбора элементов");
                return Command5dResult.Failed;
            }

            return Command5dResult.Cancelled;
        }
    }
}
