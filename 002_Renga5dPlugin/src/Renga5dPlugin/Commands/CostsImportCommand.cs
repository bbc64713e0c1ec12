/*
 * Imports cost indicators from a chosen XML file into the open Renga project. Execute asks for the
 * file and loads it with Xml5dInterop. It then asks how to treat costs already in the project and
 * runs CostsImporter inside a modal progress dialog. The returned error details become a command
 * result and a message. The import result is captured by a closure, so HandleImportCostsResult can
 * only use it after ShowDialog returns.
 */
using Gektor.Common.Interfaces;
using Gektor.Common5d;
using Gektor.Common5d.Costs;
using Gektor.Common5d.Costs.ErrorHandling;
using Gektor.CommonUI.Progress;
using Gektor.CommonUI.Utils;
using Renga;
using Renga5dPlugin.Costs;
using Renga5dPlugin.Renga5dExtensions;
using Renga5dPlugin.Views;
using Serilog;
using System;
using System.IO;
using System.Windows;

namespace Renga5dPlugin.Commands
{
    public class CostsImportCommand : ICommand5d
    {
        public string DisplayName => "Загрузить сметные показатели";

        public Command5dResult Execute(Renga.Application app)
        {
            // The file dialog starts in the project's folder. GetDirectoryName yields null when
            // the path has no directory part, and an empty start folder is used then.
            string currentDir = Path.GetDirectoryName(app.Project.FilePath) ?? string.Empty;
            string filePath = app.UI.ShowOpenFileDialog("Сметные показатели", currentDir,
                "Файлы сметных показателей (*.xml)|*.xml");
            if (string.IsNullOrEmpty(filePath))
            {
                return Command5dResult.Cancelled;
            }
            // A null result means the file could not be read. The user sees an error box and the
            // command counts as Cancelled, not Failed.
            Constructions constructions = Xml5dInterop.LoadCosts(filePath);
            if (constructions is null)
            {
                app.UI.ShowMessageBox(MessageIcon.MessageIcon_Error, "Сметные показатели",
                    "Ошибка при чтении сметных показателей из файла!");
                return Command5dResult.Cancelled;
            }
            try
            {
                CostsUpdateMode? updateMode = GetCostsUpdateMode(app);
                if (!updateMode.HasValue)
                {
                    return Command5dResult.Cancelled;
                }

                // The bar gets one step more than the number of constructions in the file, e.g. 5
                // constructions give a maximum of 6.
                ProgressDialog progressDialog = new ProgressDialog()
                {
                    Title = Constants.ProductName,
                    MaxValue = constructions.ConstructionsList.Count + 1,
                    CurrentProcess = "Импорт сметных показателей...",
                };
                progressDialog.SetOwner(app.GetMainWindowHandle());

                CostErrorDetails res = null;
                // The import starts only once the dialog has been drawn. ShowDialog blocks until
                // the dialog closes; after that, res holds the importer's result, or null if this
                // handler never ran.
                progressDialog.ContentRendered += (sender, e) =>
                {
                    CostsImporter costsImporter = new CostsImporter(app.Project);
                    res = costsImporter.ImportCosts(constructions, updateMode.Value, progressDialog);
                };
                progressDialog.ShowDialog();
                return HandleImportCostsResult(res);
            }
            catch (Exception ex)
            {
                string msg = "Ошбика загрузки сметных норм из файла " + filePath;
                Log.Error(ex, msg);
                app.UI.ShowMessageBox(MessageIcon.MessageIcon_Error, Constants.ProductName, msg);
                return Command5dResult.Failed;
            }
        }

        /// <summary>
        /// Returns null when the user dismisses the choice dialog, which Execute turns into
        /// Cancelled. A project without costs skips the question and uses ReplaceAll.
        /// </summary>
        private CostsUpdateMode? GetCostsUpdateMode(Renga.IApplication app)
        {
            if (app.Project.HasCosts())
            {
                UpdateCostsSelectionView dlg = new UpdateCostsSelectionView();
                dlg.SetOwner(app.GetMainWindowHandle());
                if (dlg.ShowDialog() == true)
                {
                    return dlg.SelectedUpdateMode;
                }
                return null;
            }
            return CostsUpdateMode.ReplaceAll;
        }

        /// <summary>
        /// Null details count as Cancelled, and nothing matched counts as Failed. Errors that still
        /// let costs through only raise a warning with the report, which OK copies to the clipboard
        /// as Unicode text; the result stays Succeeded.
        /// </summary>
        private static Command5dResult HandleImportCostsResult(CostErrorDetails errorDetails)
        {
            if (errorDetails is null)
            {
                return Command5dResult.Cancelled;
            }
            if (errorDetails.NoCostsApplied)
            {
                MessageBox.Show("Не удалось загрузить сметные показатели!\n" +
                    "Не найдено соответствий элементов в текущем документе", Constants.ProductName,
                    MessageBoxButton.OK, MessageBoxImage.Error);
                return Command5dResult.Failed;
            }
            if (errorDetails.HasErrors)
            {
                var text = errorDetails.ErrorReport();
                if (MessageBox.Show("Скопировать отчёт в буфер обмена?\n\n" +
                    $"Сметные показатели загружены с предупреждениями: {text}",
                    Constants.ProductName, MessageBoxButton.OKCancel, MessageBoxImage.Warning) == MessageBoxResult.OK)
                {
                    Clipboard.SetData(DataFormats.UnicodeText, text);
                }
            }
            return Command5dResult.Succeeded;
        }
    }
}
