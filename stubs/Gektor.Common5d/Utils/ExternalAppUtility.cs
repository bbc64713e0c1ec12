// Replacement of the maker's Gektor.Common5d library: the link to the running estimating module.
using System.IO;
using System.Threading;

namespace Gektor.Common5d.Utils
{
    public static class ExternalAppUtility
    {
        private const string ModuleEventName = "Renga5dNormsModuleEvent";

        /// <summary>
        /// The file in the exchange folder where the module lists the elements to show.
        /// </summary>
        public static string GetFileIdsPath() => Path.Combine(RegistryTools.GetTempPathFromRegistry(), "Elements.ids");

        /// <summary>
        /// Signals the module's named event; false when no module is waiting on it.
        /// </summary>
        public static bool SendEventExternalApp()
        {
            if (!EventWaitHandle.TryOpenExisting(ModuleEventName, out var moduleEvent))
                return false;

            using (moduleEvent)
            {
                return moduleEvent.Set();
            }
        }
    }
}
