/*
 * Selects the model objects that the project's GetWithNorms query returns for a false argument.
 * When it returns none, an info message is shown, the selection is unchanged and the result is
 * Cancelled. Exceptions are logged and reported as Failed.
 */
namespace Renga5dPlugin.Commands
{
    using System;
    using System.Linq;
    using Renga;
    using Renga5dPlugin.Renga5dExtensions;
    using Serilog;

    public class SelectWithNormsCommand : ICommand5d
    {
        public string DisplayName => "Выбрать с нормами";

        public Command5dResult Execute(Application app)
        {
            Command5dResult result = Command5dResult.Cancelled;
            try
            {
                var withNorms = app.Project.GetWithNorms(false);
                if (withNorms.Any())
                {
                    // ToArray materialises the ids once, and the existing selection is replaced,
                    // not extended.
                    app.Selection.SetSelectedObjects(withNorms.ToArray());
                    result = Command5dResult.Succeeded;
                }
                else
                {
                    app.UI.ShowMessageBox(MessageIcon.MessageIcon_Info, Constants.ProductName, 
                        "В модели отсутствуют элементы с назначенными сметными нормами");
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex, "Ошибка при выполнении команды " + DisplayName);
                return Command5dResult.Failed;
            }

            return result;
        }
    }
}
