/*
 * Two commands that move element data between the Renga model and 5D XML files.
 * ElementsExportCommand takes the selected elements, or lets the user pick them in a dialog when
 * nothing is selected. It asks for a target file, hands both to ElementsExporter and refreshes the
 * norms panel after a successful export. ElementsImportCommand asks for a source file and returns
 * whatever ElementsImporter reports.
 */
using Gektor.CommonUI.Utils;
using Microsoft.Win32;
using Renga;
using Renga5dPlugin.Norms;
using Renga5dPlugin.ViewModels;
using System;
using System.Linq;
using System.Windows.Controls;

namespace Renga5dPlugin.Commands
{
    /// <summary>
    /// Обработчик команды "Выгрузка в файл" нажатия на кнопку панели менеджера сметных норм
    /// </summary>
    public class ElementsExportCommand : ICommand5d
    {
        public string DisplayName => "Выгрузить в файл";

        public Command5dResult Execute(Renga.Application app)
        {
            var selectedObjects = app.Selection.GetSelectedObjects().OfType<int>();
            // With no selection, a dialog supplies the ids; closing it without confirming cancels
            // the command.
            if (!selectedObjects.Any())
            {
                SelectNormsViewModel vm = new SelectNormsViewModel(app.Project);
                vm.View.SetOwner(app.GetMainWindowHandle());
                if (!vm.ShowDialog())
                {
                    return Command5dResult.Cancelled;
                }
                selectedObjects = vm.SelectedIds;
            }

            // Checked again because the dialog may be confirmed with no ids chosen.
            if (!selectedObjects.Any())
            {
                app.UI.ShowMessageBox(MessageIcon.MessageIcon_Warning, Constants.ProductName, "Нет элементов для назначения сметных норм!");
                return Command5dResult.Cancelled;
            }

            // The save dialog opens with an empty start folder, while the import command below
            // starts in the project folder.
            string fileName = app.UI.ShowSaveFileDialog(DisplayName, string.Empty, "5D XML-файлы (*.xml)|*.xml");
            if (string.IsNullOrEmpty(fileName))
            {
                return Command5dResult.Cancelled;
            }
            try
            {
                ElementsExporter exporter = new ElementsExporter(app);
                var res = exporter.ExportElementsTo5dXml(selectedObjects, fileName);
                if (res == Command5dResult.Succeeded)
                {
                    // после успешного экспорта обновляем панель классификации
                    Plugin5d.Instance.UpdateNormsPanel();
                }
                return res;
            }
            catch (Exception ex)
            {
                // Any exception from the exporter or the panel refresh is shown to the user with
                // its message and turns into Failed.
                app.UI.ShowMessageBox(MessageIcon.MessageIcon_Error, Constants.ProductName, "Ошибка при выполнении команды " + DisplayName + ":\n" + ex.Message);
                return Command5dResult.Failed;
            }
        }
    }

    /// <summary>
    /// Обработчик команды "Загрузка из файла" нажатия на кнопку панели менеджера сметных норм
    /// </summary>
    public class ElementsImportCommand : ICommand5d
    {
        public string DisplayName => "Загрузить из файла";

        public Command5dResult Execute(Renga.Application app)
        {
            var currentDir = System.IO.Path.GetDirectoryName(app.Project.FilePath) ?? string.Empty;
            var filePath = app.UI.ShowOpenFileDialog(DisplayName, currentDir, "5D XML-файлы (*.xml)|*.xml");
            if (string.IsNullOrEmpty(filePath))
            {
                return Command5dResult.Cancelled;
            }

            try
            {
                ElementsImporter importer = new ElementsImporter(app);
                // The importer's own result is returned as is. Exceptions thrown from it are shown
                // the same way as in the export command.
                return importer.ImportElementsFrom5dXml(filePath);
            }
            catch (Exception ex)
            {
                app.UI.ShowMessageBox(MessageIcon.MessageIcon_Error, Constants.ProductName, "Ошибка при выполнении команды " + DisplayName + ":\n" + ex.Message);
                return Command5dResult.Failed;
            }
        }
    }
}
