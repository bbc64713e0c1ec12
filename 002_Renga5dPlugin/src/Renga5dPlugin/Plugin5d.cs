/*
 * Hosts the plugin inside Renga: Plugin5d is the entry point, and RengaUiBuilder builds its
 * toolbar buttons and switches them between normal and view mode. Initialize sets up logging,
 * builds both button sets with view mode off, subscribes to project and selection events, and
 * publishes the instance. It also installs an assembly resolver for a UI library stored next to
 * the plugin. Triggering an action creates a new command object, runs it against the application
 * and logs or reports the result. ActiveSelectionInViewMode is shared static state: a non-null
 * value means a project is in view mode, and closing such a project asks the user to confirm
 * first.
 */
using Gektor.Common.Localization;
using Gektor.Common.Logging;
using Gektor.Common5d;
using Gektor.Common5d.Utils;
using Gektor.CommonUI.Utils;
using Renga;
using Renga5dPlugin.Commands;
using Renga5dPlugin.Commands.ViewMode;
using Renga5dPlugin.Norms;
using Renga5dPlugin.Properties;
using Renga5dPlugin.Properties5d;
using Renga5dPlugin.Renga5dExtensions;
using Renga5dPlugin.ViewModels;
using Renga5dPlugin.Views;
using Serilog;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows;
using Application = Renga.Application;

namespace Renga5dPlugin
{
    /// <summary>
    /// Класс плагина Ренги. Содержит начальные установки (загрузка сборки-утилиты)
    /// и организует создание UI плагина в среде Renga.
    /// </summary>
    public partial class Plugin5d : IPlugin
    {
        /// <summary>
        /// Renga application object created in Initialize; every other member reads the UI,
        /// selection and project through it.
        /// </summary>
        private Application _app;

        /// <summary>
        /// Static, so code outside this instance can switch view mode through it; it is set once in
        /// Initialize.
        /// </summary>
        internal static RengaUiBuilder UiBuilder { get; private set; }
        /// <summary>
        /// Non-null while the project is in view mode; OnProjectClose reads it to decide whether
        /// closing needs confirmation, and clears it afterwards.
        /// </summary>
        internal static int[] ActiveSelectionInViewMode { get; set; }

        /// <summary>
        /// Created lazily by ShowHideNormsPanel and reset to null when its window closes, so a null
        /// value means no panel exists.
        /// </summary>
        private NormsPanelViewModel _normsPanel;
        private Translator _translator;
        public Translator Translator
        {
            // Created on first access with a null argument and reused after that.
            get { return _translator ?? (_translator = new Translator(null)); }
        }

        /// <summary>
        /// Assigned at the end of Initialize, after the UI and event handlers are in place.
        /// </summary>
        public static Plugin5d Instance { get; private set; }

        /// <summary>
        /// Toggles the norms panel, creating it on first use or after it has been closed.
        /// </summary>
        public void ShowHideNormsPanel()
        {
            if (_normsPanel == null)
            {
                // The window is owned by Renga's main window through its native handle. The Closed
                // handler drops the reference, so the next call builds a new panel.
                _normsPanel = new NormsPanelViewModel();
                int handle = _app.GetMainWindowHandle();
                _normsPanel.View.SetOwner(handle);
                _normsPanel.View.Closed += NormsPanelClosed;
            }

            if (_normsPanel.View.IsVisible)
                _normsPanel.View.Hide();
            else
            {
                // Content is refreshed before the window is shown, because selection changes are
                // ignored while the panel is hidden.
                UpdateNormsPanel();
                _normsPanel.View.Show();
            }
        }

        /// <summary>
        /// Reloads the panel from the current selection: norms (including ignored ones) and
        /// classifier values of the selected objects, plus the number of selected objects.
        /// </summary>
        public void UpdateNormsPanel()
        {
            if (_normsPanel == null)
                return;

            // OfType is deferred, so this sequence is enumerated again by each of the three uses
            // below.
            var selIds = _app.Selection.GetSelectedObjects().OfType<int>();
            var normsAndCount = _app.Project.GetNorms(selIds, includeIgnored: true);
            var classificatorValues = _app.Project.Model.GetObjects().GetClassificatorValuesFromElements(selIds);
            _normsPanel.Update(normsAndCount, selIds.Count(), classificatorValues);
        }

        private void NormsPanelClosed(object sender, EventArgs e)
        {
            // Unsubscribing releases the closed window, and clearing the field makes
            // ShowHideNormsPanel create a new panel.
            if (_normsPanel != null)
            {
                _normsPanel.View.Closed -= NormsPanelClosed;
                _normsPanel = null;
            }
        }

        public bool Initialize(string pluginFolder)
        {
            // The logger name is the product name with spaces replaced by underscores.
            LogManager.SetUpLogger(Constants.ProductName.Replace(' ', '_'));
            _app = new Application();
            UiBuilder = new RengaUiBuilder(_app);
            UiBuilder.CreateNormsUi();
            UiBuilder.CreateViewModeUi();
            // View mode buttons are created but start disabled, leaving the norms commands active.
            UiBuilder.EnableViewModeUi(false);
            _appEvents = new ApplicationEventSource(_app);
            _appEvents.ProjectOpened += OnProjectOpened;
            _appEvents.ProjectClose += OnProjectClose;
            _selectionEvents = new SelectionEventSource(_app.Selection);
            _selectionEvents.ModelSelectionChanged += OnModelSelectionChanged;

            Instance = this;

            // The resolver is added last and is removed again in Stop.
            AppDomain.CurrentDomain.AssemblyResolve += CurrentDomain_AssemblyResolve;
            return true;
        }

        /// <summary>
        /// Detaches the handlers that Initialize attached to the event sources.
        /// </summary>
        public void Stop()
        {
            if (_appEvents != null)
            {
                _appEvents.ProjectOpened -= OnProjectOpened;
                _appEvents.ProjectClose -= OnProjectClose;
            }
            if (_selectionEvents != null)
            {
                _selectionEvents.ModelSelectionChanged -= OnModelSelectionChanged;
            }
            // The resolver is removed so the AppDomain no longer calls back into the stopped
            // plugin. The builder then disposes the event sources of its actions.
            AppDomain.CurrentDomain.AssemblyResolve -= CurrentDomain_AssemblyResolve;
            UiBuilder?.Dispose();
        }

        /// <summary>
        /// Handles assembly load failures only for the UI library named here. Returning null lets
        /// resolution continue or fail as it normally would.
        /// </summary>
        private Assembly CurrentDomain_AssemblyResolve(object sender, ResolveEventArgs args)
        {
            string assemblyName = "Gektor.Common5d.UI";
            return ResolveAssembly(assemblyName, args.Name);
        }

        private Assembly ResolveAssembly(string assemblyName, string missingAssemblyName)
        {
            // args.Name is a full name that includes version and culture, so a prefix match is
            // used.
            if (missingAssemblyName.ToUpper().StartsWith(assemblyName, StringComparison.InvariantCultureIgnoreCase))
            {
                // Satellite resource assemblies are not redirected to the main library file.
                if (!missingAssemblyName.Contains("resources"))
                {
                    // The library is expected in the same folder as the executing plugin assembly;
                    // if the file is not there, null is returned.
                    string assemblyPath = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), $@"{assemblyName}.dll");
                    if (File.Exists(assemblyPath))
                    {
                        return Assembly.LoadFrom(assemblyPath);
                    }
                }
            }
            return null;
        }

        private void OnProjectOpened(string obj)
        {
            // The property name is validated only when a classification parameter name is
            // configured.
            string classificationParameterName = Gektor.Common5d.SettingsInterop.GetClassificationParameterName();
            if (!String.IsNullOrEmpty(classificationParameterName))
            {
                PropertiesService.ValidatePropertyName(_app.Project, classificationParameterName, Property5dIds.Classification);
            }
        }

        /// <summary>
        /// Outside view mode (null selection) the close goes ahead without any prompt.
        /// </summary>
        private void OnProjectClose(ProjectCloseEventArgs args)
        {
            if (ActiveSelectionInViewMode == null)
                return;

            // Any answer other than Yes cancels the close, and view mode stays on.
            if (MessageBox.Show("Текущий проект находится в режиме просмотра 5D Смета.\n" +
                 " Для корректного выхода из режима просмотра Вам необходимо использовать команду \"Выход из режима просмотра\".\n" +
                 " В случае закрытия текущего проекта, всю информацию, введенную\n" +
                 " в 5D Смета Вы сможете сохранить только в xml-файле.\n" +
                 " Вы действительно хотите закрыть проект?",
                 Constants.ProductName, MessageBoxButton.YesNo,
                 MessageBoxImage.Warning) != MessageBoxResult.Yes)
            {
                args.Prevent();
                return;
            }

            // On Yes the external application is notified; a false result only shows a notice, and
            // an exception is only logged.
            try
            {
                if (!ExternalAppUtility.SendEventExternalApp())
                {
                    MessageBox.Show("Нет доступа к модулю назначения сметных норм!", "Просмотр элементов", MessageBoxButton.OK, MessageBoxImage.Information);
                }
            }
            catch (Exception e)
            {
                Log.Error(e, "Project close failed");
            }
            finally
            {
                // View mode is left in every case, so the normal command set is enabled again even
                // if notification failed.
                ActiveSelectionInViewMode = null;
                UiBuilder.EnableViewModeUi(false);
            }
        }

        private void OnModelSelectionChanged(object sender, EventArgs args)
        {
            // The comparison with true also covers a null panel, so no update happens unless the
            // window exists and is visible.
            if (_normsPanel?.View.IsVisible != true)
                return;

            UpdateNormsPanel();
        }
    }

    /// <summary>
    /// Построитель интерфейса плагина Ренги.
    /// </summary>
    internal partial class RengaUiBuilder : IDisposable
    {
        /// <summary>
        /// Builds the plugin's buttons on a single panel extension and tracks every created action
        /// by Id. Those Id sets decide how EnableViewModeUi sets Enabled on each action.
        /// </summary>
        private readonly Application _app;
        private readonly IUIPanelExtension _normsPanelExtension;
        /// <summary>
        /// Filled by AddCommandHandler with every action created through CreateAction;
        /// EnableViewModeUi iterates over it.
        /// </summary>
        private readonly Dictionary<Guid, IAction> _actionsRepository;
        /// <summary>
        /// Actions that are enabled only in view mode; all other tracked actions are enabled only
        /// outside it.
        /// </summary>
        private readonly HashSet<Guid> _viewModeActionIds;
        /// <summary>
        /// Actions that EnableViewModeUi never changes.
        /// </summary>
        private readonly HashSet<Guid> _alwaysEnabledActionIds;
        /// <summary>
        /// Actions kept disabled whenever the registry reports autonomous mode, whatever the view
        /// mode.
        /// </summary>
        private readonly HashSet<Guid> _autonomusDisabledActionIds;

        public RengaUiBuilder(Application rengaApp)
        {
            _eventSources = new List<ActionEventSource>();

            _actionsRepository = new Dictionary<Guid, IAction>();
            _viewModeActionIds = new HashSet<Guid>();
            _alwaysEnabledActionIds = new HashSet<Guid>();
            _autonomusDisabledActionIds = new HashSet<Guid>();

            _app = rengaApp;
            // The extension is created and added to the primary panel once; both Create methods
            // add their buttons to it.
            _normsPanelExtension = _app.UI.CreateUIPanelExtension();
            _app.UI.AddExtensionToPrimaryPanel(_normsPanelExtension);
        }

        /// <summary>
        /// Метод, непосредственно вызывающий создание UI плагина:
        /// кнопок и их сабменю, разделителей и групп.
        /// </summary>
        public void CreateNormsUi()
        {
            var ui = _app.UI;
            var normsDropDownButton = ui.CreateDropDownButton();
            normsDropDownButton.ToolTip = Constants.ProductName;
            normsDropDownButton.Icon = CreateIcon(ui, Resources.logo5d);

            IAction ac;

            ac = CreateAction(ui, "Назначить нормы", Resources.NormsSet_16, typeof(NormsSetCommand));
            // In autonomous mode this action starts disabled and is recorded, so later
            // EnableViewModeUi calls keep it off.
            if (RegistryTools.IsAutonomusMode())
            {
                ac.Enabled = false;
                _autonomusDisabledActionIds.Add(ac.Id);
            }
            normsDropDownButton.AddAction(ac);
            normsDropDownButton.AddAction(CreateAction(ui, "Выгрузить в файл",
                Resources.ElementsExport_16, typeof(ElementsExportCommand)));
            normsDropDownButton.AddAction(CreateAction(ui, "Загрузить из файла",
                Resources.ElementsImport_16, typeof(ElementsImportCommand)));
            ac = CreateAction(ui, "Выбор набора норм", Resources.Classification_16, typeof(NormsClassifyCommand));
            if (RegistryTools.IsAutonomusMode())
            {
                ac.Enabled = false;
                _autonomusDisabledActionIds.Add(ac.Id);
            }
            normsDropDownButton.AddAction(ac);

            normsDropDownButton.AddSeparator();
            normsDropDownButton.AddAction(CreateAction(ui, "Удалить нормы", Resources.NormsDelete_16, typeof(NormsDeleteCommand)));
            normsDropDownButton.AddAction(CreateAction(ui, "Исключить элемент", Resources.NormsExcludeElement_16, typeof(NormsExcludeCommand)));

            normsDropDownButton.AddSeparator();
            normsDropDownButton.AddAction(CreateAction(ui, "Фильтр", Resources.SelectEx_16, typeof(SelectByFilterCommand)));
            normsDropDownButton.AddAction(CreateAction(ui, "Выбрать с нормами",
                 Resources.SelectWithNorms_16, typeof(SelectWithNormsCommand)));
            normsDropDownButton.AddAction(CreateAction(ui, "Выбрать без норм",
                Resources.SelectWithoutNorms_16, typeof(SelectWithoutNormsCommand)));
            normsDropDownButton.AddAction(CreateAction(ui, "Выбрать исключённые",
                Resources.SelectExcluded_16, typeof(SelectExcludedCommand)));
            normsDropDownButton.AddAction(CreateAction(ui, "Выбрать из файла", Resources.SelectFromFile_16, typeof(SelectFromFileCommand)));

            normsDropDownButton.AddSeparator();
            normsDropDownButton.AddAction(CreateAction(ui, "Загрузить сметные показатели", Resources.ImportCosts_16, typeof(CostsImportCommand)));
            normsDropDownButton.AddAction(CreateAction(ui, "Показать сметные показатели", Resources.ShowCosts_16, typeof(CostsShowCommand)));
            normsDropDownButton.AddAction(CreateAction(ui, "Удалить сметные показатели", Resources.RemoveCosts_16, typeof(CostsRemoveCommand)));

            normsDropDownButton.AddSeparator();

            // The last four actions are marked always enabled, so they stay available in both
            // modes.
            ac = CreateAction(ui, "Панель норм", Resources.NormsPanel_32, typeof(NormsPanelCommand));
            normsDropDownButton.AddAction(ac);
            _alwaysEnabledActionIds.Add(ac.Id);
            ac = CreateAction(ui, "Настройки", Resources.NormsSettings_16, typeof(NormsSettingsCommand));
            normsDropDownButton.AddAction(ac);
            _alwaysEnabledActionIds.Add(ac.Id);
            ac = CreateAction(ui, "Справка", Resources.NormsHelp_16, typeof(NormsHelpCommand));
            normsDropDownButton.AddAction(ac);
            _alwaysEnabledActionIds.Add(ac.Id);
            ac = CreateAction(ui, "О программе", Resources.Recomendations_16, typeof(NormsAboutCommand));
            normsDropDownButton.AddAction(ac);
            _alwaysEnabledActionIds.Add(ac.Id);

            _normsPanelExtension.AddDropDownButton(normsDropDownButton);
        }

        /// <summary>
        /// Builds the view mode split button, with the exit command as its main action and two
        /// extra actions.
        /// </summary>
        public void CreateViewModeUi()
        {
            var ui = _app.UI;

            // A non-empty Id set means the button already exists, so a second call adds nothing.
            if (_viewModeActionIds.Any())
                return;

            var modeViewExitAction = CreateAction(ui, @"Выход из режима просмотра", Resources.ExitModeView_32, typeof(ViewModeExitCommand));

            var splitButton = ui.CreateSplitButton(modeViewExitAction);
            _viewModeActionIds.Add(modeViewExitAction.Id);

            var selectionAction = CreateAction(ui, @"Показать", Resources.SelectWithNorms_16, typeof(ResetSelectionCommand));
            splitButton.AddAction(selectionAction);
            _viewModeActionIds.Add(selectionAction.Id);

            var showElementsAction = CreateAction(ui, @"Список элементов", Resources.SaveSelectedElementIdsToFile_16, typeof(SaveElementsCommand));
            splitButton.AddAction(showElementsAction);
            _viewModeActionIds.Add(showElementsAction.Id);

            _normsPanelExtension.AddSplitButton(splitButton);
        }

        /// <summary>
        /// Sets Enabled on each tracked action for the requested mode. For example, with enable
        /// true the exit, show and element list actions become enabled and the norms commands
        /// disabled; with enable false it is the other way round. Always-enabled actions are
        /// skipped, and in autonomous mode the recorded actions are forced off first.
        /// </summary>
        public void EnableViewModeUi(bool enable)
        {
            bool isAutomode = RegistryTools.IsAutonomusMode();
            foreach (var action in _actionsRepository.Values)
            {
                if (isAutomode && _autonomusDisabledActionIds.Contains(action.Id))
                {
                    action.Enabled = false;
                    continue;
                }
                if (_alwaysEnabledActionIds.Contains(action.Id))
                    continue;
                action.Enabled = enable ? _viewModeActionIds.Contains(action.Id) : !_viewModeActionIds.Contains(action.Id);
            }
        }

        /// <summary>
        /// Создание интерфейсного действия Ренги и подключение обработчика
        /// для него, если задан тип команды. Тип д.б. реализовать интерфейс ICommand5d.
        /// </summary>
        /// <param name="ui">Переменная свойства Ренги: IUI.</param>
        /// <param name="displayName">Отображаемое имя интерфейсного действия.</param>
        /// <param name="resourceImage">Иконка интерфейсного действия.</param>
        /// <param name="commandType">Тип обработчика интерфейсного действия: должен реализовать интерфейс ICommand5d</param>
        /// <returns></returns>
        private IAction CreateAction(IUI ui, string displayName, Bitmap resourceImage, Type commandType = null)
        {
            // A command type that does not implement ICommand5d only triggers an error message;
            // the action is still created and wired.
            if (commandType != null && !typeof(ICommand5d).IsAssignableFrom(commandType))
                ui.ShowMessageBox(MessageIcon.MessageIcon_Error, Constants.ProductName,
                    $"Невозможно создать команду!\n{commandType} должен реализовывать интерфейc {nameof(ICommand5d)}");

            var action = ui.CreateAction();
            action.DisplayName = displayName;
            action.Icon = CreateIcon(ui, resourceImage);
            // Wiring also registers the action in _actionsRepository, so it takes part in mode
            // switching.
            AddCommandHandler(ui, action, commandType);

            return action;
        }

        /// <summary>
        /// Создание иконки из битмапа в ресурсах для интерфейсного действия.
        /// </summary>
        /// <param name="ui">Переменная свойства Ренги: Renga.IUI.</param>
        /// <param name="resourceImage">Битмап-иконка, создаётся в ресурсах проекта (Resources).</param>
        /// <returns>Иконка из битмапа: Renga.IImage</returns>
        private IImage CreateIcon(IUI ui, Bitmap resourceImage)
        {
            // The bitmap is turned into PNG bytes, which matches the format passed to
            // LoadFromData.
            var image = ui.CreateImage();
            var data = CreateBinaryArrayFromResourceImage(resourceImage);
            image.LoadFromData(data, ImageFormat.ImageFormat_PNG);
            return image;
        }

        /// <summary>
        /// Функция получения бинарного массива из битмапа ресурсов.
        /// </summary>
        /// <param name="resourceImage">Битмап, созданный в ресурсах проекта.</param>
        /// <returns></returns>
        private Array CreateBinaryArrayFromResourceImage(Bitmap resourceImage)
        {
            // The Bitmap is converted to a WPF source and re-encoded as PNG, since the icon is
            // loaded as ImageFormat_PNG. The source holds its own copy, so the GDI bitmap is
            // deleted at once.
            var hBitmap = resourceImage.GetHbitmap();
            var bitmap = System.Windows.Interop.Imaging.CreateBitmapSourceFromHBitmap(
                hBitmap,
                IntPtr.Zero,
                Int32Rect.Empty,
                System.Windows.Media.Imaging.BitmapSizeOptions.FromEmptyOptions());
            DeleteObject(hBitmap);

            var encoder = new System.Windows.Media.Imaging.PngBitmapEncoder();
            encoder.Frames.Add(System.Windows.Media.Imaging.BitmapFrame.Create(bitmap));

            // ToArray copies the bytes before the stream is disposed.
            using (var memoryStream = new MemoryStream())
            {
                encoder.Save(memoryStream);
                return memoryStream.ToArray();
            }
        }

        /// <summary>
        /// Frees the GDI handle returned by GetHbitmap; without it each created icon would keep a
        /// GDI object alive.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("gdi32.dll")]
        private static extern bool DeleteObject(IntPtr hObject);

        /// <summary>
        /// Присвоение обработчика команде interfaceAction.
        /// </summary>
        /// <param name="ui">Переменная свойства Ренги: Renga.Iui.</param>
        /// <param name="action">Интерфейсное действие.</param>
        /// <param name="commandType">Тип обработчика интерфейсного действия action</param>
        private void AddCommandHandler(IUI ui, IAction action, Type commandType)
        {
            // Each trigger creates a new command instance, so commands share no state between
            // runs.
            var eventSource = new ActionEventSource(action);
            eventSource.Triggered += (s, e) =>
            {
                // An action without a command type only reports that the command is not
                // implemented.
                if (commandType == null)
                {
                    ui.ShowMessageBox(MessageIcon.MessageIcon_Warning, Constants.ProductName, "Команда ещё не реализована!");
                    return;
                }

                var cmd = Activator.CreateInstance(commandType) as ICommand5d;
                if (cmd != null)
                {
                    try
                    {
                        Log.Information($"Запуск команды \"{cmd.DisplayName}\"");
                        // Failed logs the result and shows an error; Succeeded and Cancelled are
                        // only logged. An exception thrown by Execute is logged and its message is
                        // shown.
                        var ret = cmd.Execute(_app);
                        switch (ret)
                        {
                            case Command5dResult.Failed:
                                Log.Information($"Команда \"{cmd.DisplayName}\" завершилась ошибкой");
                                ui.ShowMessageBox(MessageIcon.MessageIcon_Error, Constants.ProductName,
                                    $"Ошибка при выполнении команды {cmd.DisplayName}");
                                break;
                            case Command5dResult.Succeeded:
                                Log.Information($"Команда \"{cmd.DisplayName}\" завершилась успешно");
                                break;
                            case Command5dResult.Cancelled:
                                Log.Information($"Команда \"{cmd.DisplayName}\" была отменена");
                                break;
                        }
                    }
                    catch (Exception ex)
                    {
                        Log.Error(ex, $"Ошибка выполнения команды {cmd.DisplayName}");
                        ui.ShowMessageBox(MessageIcon.MessageIcon_Error, Constants.ProductName,
                            $"Ошибка при выполнении команды {cmd.DisplayName}:\n{ex.Message}");
                    }
                }
            };

            // The event source is kept so its subscription stays alive and can be disposed.
            // Dictionary.Add throws if an action with the same Id is already registered.
            _eventSources.Add(eventSource);
            _actionsRepository.Add(action.Id, action);
        }

        /// <summary>
        /// Освобождение действий с Рендой перед закрытием плагина.
        /// </summary>
        public void Dispose()
        {
            // Only the event sources are released; the actions stay in the repository.
            _eventSources.ForEach(e => e.Dispose());
            _eventSources.Clear();
        }
    }
}
