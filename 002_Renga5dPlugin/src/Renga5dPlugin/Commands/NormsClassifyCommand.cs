/*
 * Assigns a norm set chosen by the user to the selected model elements. Execute checks the
 * selection and the configured classification parameter, then collects the classificator values
 * already on the selected elements. It opens the classification dialog with those values. On
 * confirmation, SaveClassification writes the chosen item's id into every selected element inside
 * one Renga operation, and the norms panel is refreshed.
 */
using Gektor.Common5d;
using Gektor.CommonUI.Utils;
using Renga;
using Renga5dPlugin.Properties5d;
using Renga5dPlugin.Renga5dExtensions;
using Renga5dPlugin.Utils;
using Renga5dPlugin.ViewModels;
using Serilog;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Renga5dPlugin.Commands
{
    public class NormsClassifyCommand : ICommand5d
    {
        /// <summary>
        /// Remembers the classificator path chosen in the last successful run for the rest of the
        /// process. While it is empty, the default path from settings is used.
        /// </summary>
        private static string _sessionClassificatorPath = string.Empty;

        public string DisplayName => "Выбор набора норм";

        public Command5dResult Execute(Renga.Application app)
        {
            Command5dResult result = Command5dResult.Cancelled;
            try
            {
                List<int> selectedIds = app.Selection.GetSelectedObjects().OfType<int>().ToList();
                if (!selectedIds.Any())
                {
                    app.UI.ShowMessageBox(MessageIcon.MessageIcon_Warning, Constants.ProductName, "Не выбрано элементов в модели!");
                    return Command5dResult.Cancelled;
                }

                string classificationParameterName = SettingsInterop.GetClassificationParameterName();
                if (string.IsNullOrEmpty(classificationParameterName))
                {
                    app.UI.ShowMessageBox(MessageIcon.MessageIcon_Warning, Constants.ProductName, "Параметр Autoset не найден!");
                    return Command5dResult.Cancelled;
                }
                // Runs before any dialog opens. An exception thrown here goes to the catch below,
                // is logged and gives Failed.
                PropertiesService.ValidatePropertyName(app.Project, classificationParameterName, Property5dIds.Classification);
                List<string> classificatorsInSelection = app.Project.Model.GetObjects().GetClassificatorValuesFromElements(selectedIds);
                string classificatorPath = string.IsNullOrEmpty(_sessionClassificatorPath)
                    ? SettingsInterop.GetDefaultClassificatorPath()
                    : _sessionClassificatorPath;

                ClassificationWindowViewModel vm = new ClassificationWindowViewModel(classificatorsInSelection, selectedIds.Count, classificatorPath);
                vm.View.SetOwner(app.GetMainWindowHandle());
                // Nothing is saved and the result stays Cancelled when the dialog is dismissed or
                // confirmed without a selected item.
                if (vm.ShowDialog() && vm.SelectedItem is not null)
                {
                    _sessionClassificatorPath = vm.Classificator;
                    SaveClassification(app.Project, selectedIds, classificationParameterName, vm.SelectedItem.Model.Id);
                    Plugin5d.Instance.UpdateNormsPanel();
                    result = Command5dResult.Succeeded;
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex, "Ошибка при выполнении команды " + DisplayName);
                result = Command5dResult.Failed;
            }
            return result;
        }

        /// <summary>
        /// First assigns the classification property to all object types listed in TypeUtils, then
        /// stores the value on each id. Both steps share one operation, which is applied only after
        /// the loop finishes.
        /// </summary>
        private void SaveClassification(IProject project, List<int> objectIds,
            string classificationParameterName, string classificationParameterValue)
        {
            IOperation operation = null;
            try
            {
                operation = project.CreateOperation();
                operation.Start();
                PropertiesService.AssignPropertyToTypes(project, classificationParameterName, Property5dIds.Classification, TypeUtils.AllObjectTypes.Keys.ToList());
                IModelObjectCollection objects = project.Model.GetObjects();
                foreach (var id in objectIds)
                {
                    objects.GetById(id).SaveClassificationProperty(classificationParameterValue);
                }
                operation.Apply();
            }
            catch
            {
                // Rollback runs only when the changes were not applied. The exception is passed on
                // to Execute, which logs it.
                operation?.Rollback();
                throw;
            }
        }
    }
}
