/*
 * Writes the unique ids of the selected objects to a fixed file in the user temp folder and
 * reports how many were saved. It works only while view mode is active, meaning the stored
 * selection is non-null. An empty selection gives a warning and Cancelled, and lookup or write
 * errors are logged and reported as Failed.
 */
namespace Renga5dPlugin.Commands.ViewMode
{
    using System;
    using System.IO;
    using System.Linq;

    using Gektor.Common5d.Utils;
    using Renga;
    using Serilog;

    /// <summary>
    /// Сохраняет список выбранных элементов.
    /// </summary>
    /// <seealso cref="ICommand5d" />
    internal class SaveElementsCommand : ICommand5d
    {
        public string DisplayName => "Список элементов";

        /// <summary>
        /// Запуск команды.
        /// </summary>
        /// <param name="app">Экземпляр приложения.</param>
        /// <returns>
        /// Результат выполнения команды.
        /// </returns>
        public Command5dResult Execute(Application app)
        {
            if (Plugin5d.ActiveSelectionInViewMode == null)
            {
                return Command5dResult.Cancelled;
            }

            try
            {
                var selection = app.Selection.GetSelectedObjects().OfType<int>();
                if (!selection.Any())
                {
                    app.UI.ShowMessageBox(MessageIcon.MessageIcon_Warning, DisplayName,
                        "Необходимо выбрать элементы для сохранения.");
                    return Command5dResult.Cancelled;
                }

                var projectModel = app.Project.Model;
                // Ids are joined with a single carriage return and no trailing separator, so three
                // objects give "a\rb\rc".
                var uids = string.Join("\r", selection.Select(id => projectModel.GetUniqueIdFromIdS(id)));

                // The file name is fixed, so each save overwrites the previous list.
                File.WriteAllText(Path.Combine(Path.GetTempPath(), "5DSmetaElements.lst"), uids);
                // Count enumerates the lazy selection again and gives the same number of ids that
                // were written.
                app.UI.ShowMessageBox(MessageIcon.MessageIcon_Info, DisplayName, $"Сохранено элементов: {selection.Count()}");
            }
            catch (Exception ex)
            {
                Log.Error(ex, "Ошибка сохранения списка элементов");
                return Command5dResult.Failed;
            }

            return Command5dResult.Succeeded;
        }
    }
}
