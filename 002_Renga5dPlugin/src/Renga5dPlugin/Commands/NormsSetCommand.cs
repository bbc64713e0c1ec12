/*
 * Hands a set of model elements to an external norms-assignment program and imports its results.
 * Execute takes ids from the current selection or a selection dialog and exports them to a
 * uniquely named XML file in the registry temp folder. RunExternalApp then starts the server
 * program with that file name, the host window handle and the mode word, and disables the host
 * while it runs. During the session a FileSystemWatcher on *.ids files lets the external program
 * ask the host to select elements. On exit the XML is imported on an STA thread and the watcher is
 * released. _app and _idsWatcher are shared by Execute, the watcher callbacks and Cleanup.
 */
namespace Renga5dPlugin.Commands
{
    using System;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;

    using Gektor.Common.Utils;
    using Gektor.Common5d.Utils;
    using Renga;
    using Renga5dPlugin.Norms;
    using Renga5dPlugin.Renga5dExtensions;
    using Renga5dPlugin.ViewModels;
    using Serilog;
    using Application = Renga.Application;
    using MessageBox = System.Windows.MessageBox;
    using MessageBoxButton = System.Windows.MessageBoxButton;
    using MessageBoxImage = System.Windows.MessageBoxImage;
    using WindowExtension = Gektor.CommonUI.Utils.WindowExtension;

    /// <summary>
    /// The norms set command
    /// </summary>
    public class NormsSetCommand : ICommand5d
    {
        /// <summary>
        /// Stored by Execute so the watcher callbacks, which receive no application argument, can
        /// reach the project, selection and UI.
        /// </summary>
        private Application _app;
        /// <summary>
        /// Set in RunExternalApp and reset to null by Cleanup.
        /// </summary>
        private FileSystemWatcher _idsWatcher;

        public string DisplayName => "Назначить нормы";

        public Command5dResult Execute(Application app)
        {
            // In autonomous mode the command stops with a warning before anything is exported.
            if (RegistryTools.IsAutonomusMode())
            {
                MessageBox.Show("Модуль назначения сметных норм не установлен. Команда недоступна!", Constants.ProductName,
                        MessageBoxButton.OK, MessageBoxImage.Warning);
                return Command5dResult.Cancelled;
            }

            _app = app;

            var selection = app.Selection.GetSelectedObjects().OfType<int>();
            if (!selection.Any())
            {
                var vm = new SelectNormsViewModel(app.Project);
                WindowExtension.SetOwner(vm.View, app.GetMainWindowHandle());
                if (!vm.ShowDialog())
                {
                    return Command5dResult.Cancelled;
                }

                // The dialog's ids replace the empty selection; if the dialog yields none, the
                // check below shows a warning and cancels.
                selection = vm.SelectedIds;
            }

            if (!selection.Any())
            {
                app.UI.ShowMessageBox(MessageIcon.MessageIcon_Warning, Constants.ProductName,
                    "Нет элементов для назначения сметных норм!");
                return Command5dResult.Cancelled;
            }

            var tempPath = RegistryTools.GetTempPathFromRegistry();
            // A new Guid for each run gives every export its own file name in the shared temp
            // folder.
            var xmlFileName = $"{Guid.NewGuid()}.xml";
            var xmlFilePath = Path.Combine(tempPath, xmlFileName);

            var exporter = new ElementsExporter(app);
            var exportResult = exporter.ExportElementsTo5dXml(selection, xmlFilePath);
            // A non-success export result is returned unchanged, and the external program is not
            // started.
            if (exportResult != Command5dResult.Succeeded)
            {
                return exportResult;
            }

            return RunExternalApp(app, xmlFilePath) ? Command5dResult.Succeeded : Command5dResult.Failed;
        }

        /// <summary>
        /// Returns true only when the external process started. The import happens later in the
        /// Exited handler, so true does not mean norms were imported.
        /// </summary>
        private bool RunExternalApp(Application app, string xmlFilePath)
        {
            bool result = false;
            IntPtr mainWindowHandle = IntPtr.Zero;
            try
            {
                var serverPath = RegistryTools.GetServerPathFromRegistry();
                // An empty server path returns false before the watcher is created or the host
                // disabled.
                if (string.IsNullOrEmpty(serverPath))
                {
                    return result;
                }

                app.Project.GetMetaData5d();
                var tempPath = RegistryTools.GetTempPathFromRegistry();
                // The watcher is created and enabled before the external process starts, so an
                // .ids file written early in the session still raises an event.
                _idsWatcher = new FileSystemWatcher(tempPath, "*.ids")
                {
                    NotifyFilter =
                        NotifyFilters.FileName
                        | NotifyFilters.DirectoryName
                        | NotifyFilters.Attributes
                        | NotifyFilters.Size
                        | NotifyFilters.LastWrite
                        | NotifyFilters.LastAccess
                        | NotifyFilters.CreationTime
                        | NotifyFilters.Security
                };
                // Add event handlers.
                _idsWatcher.Created += OnIdsFileCreated;
                // A rename into an .ids name is handled the same way as a file created directly.
                _idsWatcher.Renamed += IdsWatcher_Renamed;
                _idsWatcher.EnableRaisingEvents = true;

                var process = Process.GetCurrentProcess();
                if (process == null)
                {
                    return result;
                }

                mainWindowHandle = process.MainWindowHandle;
                // A zero handle means the current process has no main window, and the run ends
                // with false before the external program is started.
                if (mainWindowHandle == IntPtr.Zero)
                {
                    return result;
                }

                // Only the file name goes on the command line, not its folder, e.g. "<guid>.xml
                // 65552 Renga" for a window handle of 65552.
                var externalProcess = new Process
                {
                    StartInfo =
                    {
                        FileName = serverPath,
                        Arguments = $"{Path.GetFileName(xmlFilePath)} {mainWindowHandle} Renga"
                    },
                    EnableRaisingEvents = true
                };

                // On exit the host is re-enabled first. If the XML file still exists it is
                // imported on a new thread; otherwise only the watcher is released.
                externalProcess.Exited += (sender, e) =>
                                          {
                                              app.Enabled = true;
                                              if (File.Exists(xmlFilePath))
                                              {
                                                  var importer = new ElementsImporter(app);
                                                  var thread = new System.Threading.Thread(() =>
                                                                                       {
                                                      var importResult = importer.ImportElementsFrom5dXml(xmlFilePath);
                                                      if (importResult == Command5dResult.Succeeded)
                                                      {
                                                          // The panel is refreshed only after a successful
                                                          // import, but the XML file is deleted in every case.
                                                          Plugin5d.Instance.UpdateNormsPanel();
                                                      }

                                                      FileUtils.TryDeleteFile(xmlFilePath);
                                                      // The watcher is disposed after the import, so
                                                      // .ids requests are honoured for the whole
                                                      // external session.
                                                      Cleanup();
                                                  });

                                                  // SetApartmentState has to be called before Start;
                                                  // the import thread runs in a single-threaded
                                                  // apartment, which WPF windows require.
                                                  thread.SetApartmentState(System.Threading.ApartmentState.STA);
                                                  thread.Start();
                                              }
                                              else
                                              {
                                                  Cleanup();
                                              }
                                          };

                // The host is disabled just before Start; the Exited handler and the catch below
                // are the places that enable it again.
                app.Enabled = false;
                result = externalProcess.Start();
            }
            catch
            {
                // On any failure the watcher is released, and the host is re-enabled if it had
                // already been disabled.
                result = false;
                Cleanup();
                if (!app.Enabled)
                {
                    app.Enabled = true;
                }
            }

            return result;
        }

        /// <summary>
        /// A second call does nothing, because Dispose is null-conditional and the field is reset
        /// to null.
        /// </summary>
        private void Cleanup()
        {
            _idsWatcher?.Dispose();
            _idsWatcher = null;
        }

        /// <summary>
        /// Идекс файла был переименован.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="RenamedEventArgs"/> instance containing the event data.</param>
        private void IdsWatcher_Renamed(object sender, RenamedEventArgs e)
        {
            ShowElements();
        }

        /// <summary>
        /// Создан файл идексов.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="FileSystemEventArgs"/> instance containing the event data.</param>
        private void OnIdsFileCreated(object sender, FileSystemEventArgs e)
        {
            ShowElements();
        }

        /// <summary>
        /// Shared by both watcher events. It reads unique ids from the .ids path, deletes the file,
        /// and then either selects the matching objects and switches the UI to view mode, or warns
        /// and signals the external program. If the file is already gone, for example because an
        /// earlier event has consumed it, the method returns quietly.
        /// </summary>
        private void ShowElements()
        {
            var fileIdsPath = ExternalAppUtility.GetFileIdsPath();
            if (!File.Exists(fileIdsPath))
            {
                return;
            }

            var selection = Utils.SelectionUtils.GetUniqueIdsFromFile(fileIdsPath);

            // The file is deleted right after reading, so each request is handled once and a new
            // request can reuse the same path.
            FileUtils.TryDeleteFile(fileIdsPath);

            if (selection.Any())
            {
                // The host is enabled while the external program is still running, so the user can
                // work with the selected elements.
                _app.Enabled = true;
                var ids = selection.Select(uid => _app.Project.Model.GetIdFromUniqueId(uid)).ToArray();
                _app.Selection.SetSelectedObjects(ids);
                // The ids are kept so the view-mode commands can restore or check this selection
                // later.
                Plugin5d.ActiveSelectionInViewMode = ids;
                Plugin5d.UiBuilder.EnableViewModeUi(true);
            }
            else
            {
                Log.Information("Не удалось показать элементы из файла " + fileIdsPath);
                _app.UI.ShowMessageBox(MessageIcon.MessageIcon_Warning, "Просмотр элементов", "Не удалось показать элементы!");
                // The external program is signalled even when nothing could be shown.
                ExternalAppUtility.SendEventExternalApp();
            }
        }

        /// <summary>
        /// Blocking variant: it starts the server program with the same arguments and waits for it
        /// to exit, returning whether it started. It sets up no watcher and no import, and it logs
        /// and returns false on any exception.
        /// </summary>
        private static bool RunExternalAppSync(string xmlFilePath)
        {
            var result = false;
            try
            {
                var serverPath = RegistryTools.GetServerPathFromRegistry();
                var process = Process.GetCurrentProcess();
                if (process == null)
                {
                    return result;
                }

                var mainWindowHandle = process.MainWindowHandle;
                if (mainWindowHandle == IntPtr.Zero)
                {
                    return result;
                }

                string mode = "Renga";
                var externalProcess = new Process
                {
                    StartInfo =
                    {
                        FileName = serverPath,
                        Arguments = $"{Path.GetFileName(xmlFilePath)} {mainWindowHandle} {mode}",
                    },
                    EnableRaisingEvents = true
                };
                result = externalProcess.Start();
                externalProcess.WaitForExit();
            }
            catch (Exception ex)
            {
                Log.Error(ex, "Failed to run 5d");
                return false;
            }

            return result;
        }
    }
}
