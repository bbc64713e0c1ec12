/*
 * Selects every model object returned by the project's GetExcluded query. When that query returns
 * nothing, the selection is left unchanged, an info message is shown and the result is Cancelled.
 * Exceptions are logged and reported as Failed.
 */
namespace Renga5dPlugin.Commands
{
    using System;
    using System.Linq;

    using Renga;
    using Renga5dPlugin.Renga5dExtensions;
    using Serilog;

    /// <summary>
    /// The select excluded elements command
    /// </summary>
    public class SelectExcludedCommand : ICommand5d
    {
        public string DisplayName => "Выбрать исключённые";

        public Command5dResult Execute(Application app)
        {
            Command5dResult res = Command5dResult.Cancelled;
            try
            {
                var selection = app.Project.GetExcluded();
                if (selection.Any())
                {
                    // ToArray materialises the ids once for the selection call, which takes an
                    // array.
                    app.Selection.SetSelectedObjects(selection.ToArray());
                    res = Command5dResult.Succeeded;
                }
                else
                {
                    app.UI.ShowMessageBox(MessageIcon.MessageIcon_Info, Constants.ProductName, 
                        "В модели отсутствуют элементы, исключённые из сметных расчётов");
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
