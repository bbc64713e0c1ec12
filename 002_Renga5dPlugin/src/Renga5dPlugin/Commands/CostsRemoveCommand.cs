/*
 * Removes cost indicators from the Renga project, either from the selected elements or from the
 * whole project. Execute first checks that the project has costs. It takes the selection path when
 * any element is selected and the whole-project path otherwise. Each path asks for confirmation,
 * with No as the default answer, before CostsImporter does the removal.
 */
using Gektor.Common.Interfaces;
using Gektor.CommonUI.Progress;
using Gektor.CommonUI.Utils;
using Renga;
using Renga5dPlugin.Costs;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Renga5dPlugin.Renga5dExtensions;
using Serilog;

namespace Renga5dPlugin.Commands
{
    public class CostsRemoveCommand : ICommand5d
    {
        public string DisplayName => "Удалить сметные показатели";

        public Command5dResult Execute(Renga.Application app)
        {
            // Stays Cancelled unless a removal path returns its own result. Any exception below is
            // logged and shown, and turns the result into Failed.
            Command5dResult res = Command5dResult.Cancelled;
            try
            {
                if (!app.Project.HasCosts())
                {
                    app.UI.ShowMessageBox(MessageIcon.MessageIcon_Info, DisplayName,
                        "В проекте не найдены элементы со сметными показателями!");
                    return Command5dResult.Cancelled;
                }

                // OfType<int> keeps only the integer ids from the selection. An empty list sends
                // the command to whole-project removal.
                List<int> currentSelection = app.Selection.GetSelectedObjects().OfType<int>().ToList();
                res = currentSelection.Any() ? RemoveCostsInSelection(app, currentSelection) : RemoveAllCosts(app);
            }
            catch (Exception ex)
            {
                string msg = "Ошбика удаления сметных показателей";
                Log.Error(ex, msg);
                app.UI.ShowMessageBox(MessageIcon.MessageIcon_Error, Constants.ProductName, msg);
                res = Command5dResult.Failed;
            }
            return res;
        }

        private Command5dResult RemoveAllCosts(Renga.Application app)
        {
            if (MessageBox.Show("Удалить ВСЕ сметные показатели для проекта?", Constants.ProductName,
                MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.No) != MessageBoxResult.Yes)
            {
                return Command5dResult.Cancelled;
            }

            CostsImporter costsImporter = new CostsImporter(app.Project);
            return costsImporter.RemoveAllCosts();
        }

        /// <summary>
        /// Stops with Cancelled when none of the selected elements carries costs or the user
        /// declines. The removal runs in the progress dialog's ContentRendered handler, one bar
        /// step per selected id. Its result replaces the Cancelled default only if that handler
        /// runs before the dialog closes.
        /// </summary>
        private static Command5dResult RemoveCostsInSelection(Renga.Application app, List<int> currentSelection)
        {
            Command5dResult res = Command5dResult.Cancelled;
            CostsImporter costsImporter = new CostsImporter(app.Project);
            if (!costsImporter.GetCosts(currentSelection).Any())
            {
                app.UI.ShowMessageBox(MessageIcon.MessageIcon_Info, Constants.ProductName,
                    "Выбранные элементы не содержат сметных показателей");
                return res;
            }

            if (MessageBox.Show("Удалить сметные показатели для выбранных элементов?", Constants.ProductName,
                MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.No) != MessageBoxResult.Yes)
            {
                return res;
            }

            var progressDialog = new ProgressDialog
            {
                Title = Constants.ProductName,
                MaxValue = currentSelection.Count,
                CurrentProcess = "Удаление сметных показателей"
            };
            progressDialog.SetOwner(app.GetMainWindowHandle());
            progressDialog.ContentRendered += (sender, e) =>
            {
                res = costsImporter.RemoveCosts(currentSelection, progressDialog);
            };
            progressDialog.ShowDialog();
            return res;
        }
    }
}
