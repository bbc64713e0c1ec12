// Replacement of the maker's Gektor.Common5d library: the estimating module's settings that the
// plug-in reads, from the module's registry key (see RegistryTools).
using Gektor.Common5d.Utils;

namespace Gektor.Common5d
{
    public static class SettingsInterop
    {
        /// <summary>
        /// The name of the property that holds an element's norm set (value ClassificationParameterName).
        /// </summary>
        public static string GetClassificationParameterName() => RegistryTools.GetValue("ClassificationParameterName");

        /// <summary>
        /// The norm-set file offered first (value DefaultClassificatorPath).
        /// </summary>
        public static string GetDefaultClassificatorPath() => RegistryTools.GetValue("DefaultClassificatorPath");
    }
}
