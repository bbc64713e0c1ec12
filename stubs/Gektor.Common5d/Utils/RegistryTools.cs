// Replacement of the maker's Gektor.Common5d library: where the estimating module is installed.
// The module's values are kept under HKEY_CURRENT_USER\Software\Renga5d\NormsModule.
using Microsoft.Win32;

namespace Gektor.Common5d.Utils
{
    public static class RegistryTools
    {
        private const string ModuleKey = @"Software\Renga5d\NormsModule";

        internal static string GetValue(string name)
        {
            using (var key = Registry.CurrentUser.OpenSubKey(ModuleKey))
            {
                return key?.GetValue(name) as string;
            }
        }

        /// <summary>
        /// The module's executable (value ServerPath).
        /// </summary>
        public static string GetServerPathFromRegistry() => GetValue("ServerPath");

        /// <summary>
        /// The folder the plug-in and the module exchange files in (value TempPath).
        /// </summary>
        public static string GetTempPathFromRegistry() => GetValue("TempPath");

        /// <summary>
        /// True when the module is not installed, that is, has no server path.
        /// </summary>
        public static bool IsAutonomusMode() => string.IsNullOrEmpty(GetServerPathFromRegistry());
    }
}
