/*
 * Selects model objects listed by unique id in a text file chosen by the user. The open dialog
 * starts in the project file's folder. The ids read by SelectionUtils are mapped to model ids,
 * kept only where an object exists, and set as the selection. A file with no ids, or with ids that
 * match nothing in this project, is logged and reported with a message, and the result stays
 * Cancelled.
 */
namespace Renga5dPlugin.Commands
{
    using System;
    using System.IO;
    using System.Linq;

    using Renga;
    using Renga5dPlugin.Utils;
    using Serilog;

    /// <summary>
    /// The select from file command
    /// </summary>
    public class SelectFromFileCommand : ICommand5d
    {
        public string DisplayName => "Выбрать из файла";

        public Command5dResult Execute(Application app)
        {
            Command5dResult res = Command5dResult.Cancelled;
            // GetDirectoryName returns null for a null or root path, and the fallback then gives
            // the dialog an empty start folder.
            var initialDirectory = Path.GetDirectoryName(app.Project.FilePath) ?? string.Empty;
            var path = app.UI.ShowOpenFileDialog(DisplayName, initialDirectory, "Файлы выбора элементов (*.txt)|*.txt");
            // A null or empty path means the dialog returned no file, and no reading is attempted.
            if (string.IsNullOrEmpty(path))
            {
                return Command5dResult.Cancelled;
            }

            try
            {
                // Read unique ids from file
                var selection = SelectionUtils.GetUniqueIdsFromFile(path);
                
                // Get element ids
                if (selection.Any())
                {
                    // Each unique id is mapped to a model id; ids with no object in this project
                    // are dropped.
                    var objects = app.Project.Model.GetObjects();
                    var ids = selection.Select(uid => app.Project.Model.GetIdFromUniqueId(uid)).Where(id => objects.GetById(id) != null).ToArray();
                    // The selection is set even when ids is empty, which clears it before the
                    // warning below is shown.
                    app.Selection.SetSelectedObjects(ids);
                    if (ids.Any())
                    {
                        res = Command5dResult.Succeeded;
                    }
                    else
                    {
                        Log.Error("Идентификаторы из файла " + path + " не найдены");
                        app.UI.ShowMessageBox(MessageIcon.MessageIcon_Warning, Constants.ProductName, "Не удалось выбрать элементы из файла!\nВозможно идентификаторы принадлежат другому проекту.");
                    }
                }
                else
                {
                    Log.Error("Файл " + path + " не содержит идентификаторов");
                    app.UI.ShowMessageBox(MessageIcon.MessageIcon_Error, Constants.ProductName, "Не удалось прочитать идентификаторы из файла!");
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
