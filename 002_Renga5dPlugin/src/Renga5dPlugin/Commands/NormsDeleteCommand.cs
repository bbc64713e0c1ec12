/*
 * Deletes cost norms from model elements, optionally along with their classification parameter and
 * the project's 5D metadata. VerifySelection works out which ids to clear and sets two flags. It
 * uses the selected elements that have norms or, when there are none, a filter wizard. RemoveNorms
 * then applies everything in one Renga operation. An empty id set ends the command as Cancelled
 * without touching the model.
 */
using Gektor.CommonUI.Utils;
using Renga;
using Renga5dPlugin.Properties5d;
using Renga5dPlugin.Renga5dExtensions;
using Renga5dPlugin.ViewModels;
using Renga5dPlugin.Views;
using Serilog;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Renga5dPlugin.Commands
{
    /// <summary>
    /// Обработчик команды удаления сметных норм
    /// </summary>
    public class NormsDeleteCommand : ICommand5d
    {
        public string DisplayName => "Удалить нормы";

        public Command5dResult Execute(Renga.Application app)
        {
            Command5dResult result = Command5dResult.Cancelled;
            try
            {
                // killThemAll tells RemoveNorms to drop the project metadata as well. The second
                // flag tells it to clear the classification property on each element.
                var ids = VerifySelection(app, out var killThemAll, out var needToDeleteClassificatorParam);

                if (ids.Any())
                {
                    // RemoveNorms reports failure as false instead of throwing. A failed removal
                    // therefore gives Failed and skips the panel refresh.
                    result = RemoveNorms(app.Project, ids, killThemAll, needToDeleteClassificatorParam) ? Command5dResult.Succeeded : Command5dResult.Failed;
                    if (result == Command5dResult.Succeeded)
                    {
                        // далее обновляем состояние команд на панели классификации
                        Plugin5d.Instance.UpdateNormsPanel();
                    }
                }
                else
                {
                    // в случае пустого набора id, отменяем операцию
                    result = Command5dResult.Cancelled;
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex, "Ошибка при выполнении команды " + DisplayName);
                result = Command5dResult.Failed;
            }
            return result;
        }

        private static IEnumerable<int> VerifySelection(Renga.IApplication app,
            out bool killThemAll, out bool needToDeleteClassificatorParam)
        {
            killThemAll = false;
            needToDeleteClassificatorParam = false;
            var selectedIds = app.Selection.GetSelectedObjects().OfType<int>();
            // Only selected elements that carry norms count. An empty selection, or one without
            // norms, opens the filter wizard instead.
            var selectedIdsWithNorms = app.Project.GetWithNorms(selectedIds);
            if (!selectedIdsWithNorms.Any())
            {
                // заруск мастера выбора условий фильтрации удаляемых элементов 
                // в случае если удаление не по выделению
                NormsDeleteWindowViewModel vm = new NormsDeleteWindowViewModel(app.Project);
                vm.View.SetOwner(app.GetMainWindowHandle());
                if (vm.ShowDialog())
                {
                    selectedIdsWithNorms = vm.ElementIds;
                    // When the wizard is not in filter mode, its ids are used unfiltered and all
                    // 5D metadata is marked for removal. This takes effect only if ElementIds is
                    // non-empty, since Execute stops on an empty set.
                    if (!vm.IsFilterSelectionType)
                    {
                        killThemAll = true;
                    }
                    else
                    {
                        if (vm.ElementIds.Any())
                        {
                            selectedIdsWithNorms = app.Project.GetWithNorms(vm.ElementIds);
                            // Only counts are compared. If the project has 10 elements with norms,
                            // a filter leaving all 10 sets killThemAll; a filter leaving 7 does
                            // not.
                            List<int> idsWithNorms = app.Project.GetWithNorms(false);
                            // если в результате фильтрации выбрали все элементы с нормами, то удаляем метаданные проекта
                            killThemAll = idsWithNorms.Count() == selectedIdsWithNorms.Count();
                        }
                    }
                    // Read after any confirmed wizard, whichever mode was used.
                    needToDeleteClassificatorParam = vm.NeedToDeleteClassificatorParameter;
                }
            }
            else
            {
                // запуск окна удаления норм с выбранными объектами
                NormsDeleteSimpleWindow window = new NormsDeleteSimpleWindow();
                // This dialog only asks whether to remove the classification parameter. The ids
                // stay the selected elements with norms.
                bool? dlgResult = window.ShowDialog();
                if (dlgResult == true)
                {
                    needToDeleteClassificatorParam = window.NeedToDeleteClassificatorParameter;
                }
                else
                {
                    // в случае отмены окна удаления норм, очищаем перечень идентификаторов для удаления,
                    // чтобы return проверял перечень id, и если он пустой, то завершал операцию
                    selectedIdsWithNorms = new List<int>();
                }
            }
            return selectedIdsWithNorms;
        }

        /// <summary>
        /// Returns true once the operation is applied. On any exception it logs the error, rolls
        /// back the operation if one was created and returns false.
        /// </summary>
        private static bool RemoveNorms(IProject project, IEnumerable<int> ids, bool killThemAll, bool needToDeleteClassificatorParam)
        {
            IOperation operation = null;
            try
            {
                operation = project.CreateOperation();
                operation.Start();
                IModelObjectCollection modelObjects = project.Model.GetObjects();
                foreach (int id in ids)
                {
                    IModelObject modelObject = modelObjects.GetById(id);
                    modelObject.RemoveNorms();
                    if (needToDeleteClassificatorParam)
                    {
                        // удаляем параметр классификатора, если выбрана соответствующая опция
                        modelObject.RemoveClassificationProperty();
                    }
                }
                if (killThemAll)
                {
                    // Runs after the per-element loop inside the same operation, so the metadata
                    // and property removal are applied or rolled back together with the element
                    // changes.
                    project.RemoveMetadata5d();
                    // если удаляются вообще все метаданные, то удаляем также и свойство 
                    project.PropertyManager.UnregisterProperty(Property5dIds.Internal5dData);
                }
                operation.Apply();
            }
            catch (Exception ex)
            {
                Log.Error(ex, "Ошибка при удалении норм");
                operation?.Rollback();
                return false;
            }
            return true;
        }
    }
}
