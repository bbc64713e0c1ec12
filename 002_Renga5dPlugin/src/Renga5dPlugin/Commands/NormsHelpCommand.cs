/*
 * Opens the help file in the Windows HTML Help viewer at the plugin's topic. The chm is looked for
 * next to the server path read from the registry, and the plugin assembly's folder is used when
 * that path is empty or its directory does not exist. Any exception is logged and reported as
 * Failed.
 */
namespace Renga5dPlugin.Commands
{
    using System;
    using System.Diagnostics;
    using System.IO;
    using System.Reflection;

    using Gektor.Common5d.Utils;
    using Renga;
    using Renga5dPlugin.Help;
    using Serilog;

    /// <summary>
    /// The help command
    /// </summary>
    public class NormsHelpCommand : ICommand5d
    {
        public string DisplayName => "Справка";

        public Command5dResult Execute(Application app)
        {
            try
            {
                RunHelp();
            }
            catch (Exception ex)
            {
                Log.Error(ex, "Ошибка при выполнении команды " + DisplayName);
                return Command5dResult.Failed;
            }

            return Command5dResult.Succeeded;
        }

        private void RunHelp()
        {
            var serverPath = RegistryTools.GetServerPathFromRegistry();
            var serverDir = string.IsNullOrEmpty(serverPath) ? string.Empty : Path.GetDirectoryName(serverPath);
            // Example: a registry path C:\X\srv.exe gives the folder C:\X; if C:\X does not exist,
            // the executing assembly's folder is used instead.
            if (string.IsNullOrEmpty(serverDir) || !Directory.Exists(serverDir))
            {
                serverDir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            }

            var chm = Path.Combine(serverDir, "bsm.chm");
            var windir = Environment.GetEnvironmentVariable("SYSTEMROOT");
            Process proc = null;
            try
            {
                proc = new Process();
                proc.StartInfo.FileName = Path.Combine(windir, "hh.exe");
                // -mapid passes the numeric topic id, and the chm path is quoted so a folder with
                // spaces stays one argument.
                proc.StartInfo.Arguments = "-mapid " + Topics.Hlp_PluginRenga.ToString() + " \"" + chm + "\"";
                proc.Start();
            }
            finally
            {
                if (proc != null)
                {
                    // Close only releases this Process object's resources; the started viewer
                    // keeps running.
                    proc.Close();
                }
            }
        }
    }
}
