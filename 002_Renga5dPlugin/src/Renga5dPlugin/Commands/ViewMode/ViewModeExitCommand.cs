namespace Renga5dPlugin.Commands.ViewMode
{
    using System;

    using Gektor.Common5d.Utils;
    using Renga;
    using Serilog;

    /// <summary>
    /// Закрывает активный режим просмотра элементов.
    /// </summary>
    /// <seealso cref="ICommand5d" />
    internal class ViewModeExitCommand : ICommand5d
    {
        /// <summary>
        /// Gets the display name of the command.
        /// </summary>
        /// <value>
        /// The display name of the command.
        /// </value>
        public string DisplayName => "Выход из режима просмотра";

        /// <summary>
        /// Запуск команды.
        /// </summary>
        /// <param name="app">Экземпляр приложения.</param>
        /// <returns>
        /// Результат выполнения команды.
        /// </returns>
        /// <exception cref="System.ArgumentNullException">app</exception>
        public Command5dResult Execute(Application app)
        {
            if (app == null)
            {
                throw new ArgumentNullException(nameof(app));
            }

            if (Plugin5d.ActiveSelectionInViewMode == null)
            {
                return Command5dResult.Cancelled;
            }

            try
            {
                // An unreachable module is reported but does not stop leaving view mode.
                if (!ExternalAppUtility.SendEventExternalApp())
                {
                    app.UI.ShowMessageBox(MessageIcon.MessageIcon_Info, "Просмотр элементов",
                        "Нет доступа к модулю назначения сметных норм!");
                }

                // Disabled again because control goes back to the still running external module,
                // whose exit handler re-enables the host.
                app.Enabled = false;
            }
            catch (Exception ex)
            {
                Log.Error(ex, "ExitViewModeCommand failed");
                if (!app.Enabled)
                {
                    app.Enabled = true;
                }
            }
            finally
            {
                // Cleared in finally so the view-mode UI is switched off even when notifying the
                // module fails.
                Plugin5d.ActiveSelectionInViewMode = null;
                Plugin5d.UiBuilder.EnableViewModeUi(false);
            }

            return Command5dResult.Succeeded;
        }
    }
}
