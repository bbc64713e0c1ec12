/*
 * Toggles the norms panel through the shared plugin instance, returning Cancelled when there is no
 * instance and Succeeded otherwise.
 */
namespace Renga5dPlugin.Commands
{
    using Renga;

    /// <summary>
    /// The norms panel command
    /// </summary>
    public class NormsPanelCommand : ICommand5d
    {
        public string DisplayName => "Панель норм";

        public Command5dResult Execute(Application app)
        {
            var plugin = Plugin5d.Instance;
            if (plugin == null)
            {
                // Нет текущего плагина
                return Command5dResult.Cancelled;
            }

            plugin.ShowHideNormsPanel();

            return Command5dResult.Succeeded;
        }
    }
}
