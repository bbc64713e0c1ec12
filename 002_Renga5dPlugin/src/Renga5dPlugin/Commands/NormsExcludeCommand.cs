/*
 * Marks the selected model objects as excluded from cost-estimate calculations. Execute requires a
 * non-empty selection and a confirmation in a WPF message box, then SetExcludedElements writes an
 * ignored marker into each object's norms inside one project operation, and a successful run
 * refreshes the norms panel. SetExcludedElements rolls back and rethrows on error, and Execute
 * turns that exception into a logged Failed result.
 */
namespace Renga5dPlugin.Commands
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;

    using Renga;
    using Renga5dPlugin.Norms;
    using Renga5dPlugin.Renga5dExtensions;
    using Serilog;

    class NormsExcludeCommand : ICommand5d
    {
        public string DisplayName => "Исключить элемент";

        public Command5dResult Execute(Application app)
        {
            Command5dResult result;
            try
            {
                // OfType<int> keeps only integer ids from the selection collection; the query is
                // lazy, so Any below and the loop in SetExcludedElements each enumerate it again.
                var selection = app.Selection.GetSelectedObjects().OfType<int>();
                if (!selection.Any())
                {
                    app.UI.ShowMessageBox(MessageIcon.MessageIcon_Info, Constants.ProductName,
                        "Для исключения элементов из сметных расчетов необходимо выбрать элементы");
                    return Command5dResult.Cancelled;
                }

                // Cancel returns Cancelled before the model is touched; OK goes on to the edit.
                if (System.Windows.MessageBox.Show("Исключить выбранные элементы из сметных расчетов?", Constants.ProductName,
                    System.Windows.MessageBoxButton.OKCancel, System.Windows.MessageBoxImage.Question) == System.Windows.MessageBoxResult.Cancel)
                {
                    return Command5dResult.Cancelled;
                }

                result = SetExcludedElements(app.Project, selection);
                if (result == Command5dResult.Succeeded)
                {
                    Plugin5d.Instance.UpdateNormsPanel();
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex, "Ошибка при выполнении команды " + DisplayName);
                result = Command5dResult.Failed;
            }

            return result;
        }

        private Command5dResult SetExcludedElements(IProject project, IEnumerable<int> selection)
        {
            // Declared outside the try so the catch can roll back only an operation that was
            // actually created.
            IOperation operation = null;
            try
            {
                operation = project.CreateOperation();
                operation.Start();

                var objects = project.Model.GetObjects();
                foreach (var id in selection)
                {
                    var obj = objects.GetById(id);
                    var norms = obj.GetNorms();
                    if (norms != null)
                    {
                        // When the object already has a top-level norms element, that element is
                        // converted, flagged as ignored and written back at the same index, so the
                        // order of the other entries is kept.
                        var topLevelElement = norms.GetTopLevelElement();
                        if (topLevelElement != null)
                        {
                            var elem = topLevelElement.ToElement5d();
                            elem.SetAsIgnoredElement();
                            int index = norms.Elements.FindIndex(e => e.Id == topLevelElement.Id);
                            norms.Elements[index] = new NormsElementProxy(elem, null);
                        }
                        else
                        {
                            // With norms but no top-level element, an ignored proxy keyed by the
                            // object's unique id is put at index 0 of the existing list.
                            norms.Elements.Insert(0, NormsElementProxy.CreateIgnoredElementProxy(obj.UniqueIdS));
                        }

                        obj.SaveNorms(norms);
                    }
                    else
                    {
                        // Objects with no norms first get the internal 5d data property added to
                        // their object type, and then a one-item list holding only the ignored
                        // proxy is saved.
                        Properties5d.PropertiesService.AddPropertyToType(project, Constants.ProductName,
                            Properties5d.Property5dIds.Internal5dData, obj.ObjectType);
                        var ignoredElements = new List<NormsElementProxy>{ NormsElementProxy.CreateIgnoredElementProxy(obj.UniqueIdS) };
                        obj.SaveNorms(ignoredElements);
                    }
                }

                // All changes from the loop are applied together, so an exception on any object
                // rolls back the whole batch and none of the selection ends up excluded.
                operation.Apply();
            }
            catch (Exception)
            {
                if (operation != null)
                {
                    operation.Rollback();
                }

                throw;
            }

            return Command5dResult.Succeeded;
        }
    }
}
