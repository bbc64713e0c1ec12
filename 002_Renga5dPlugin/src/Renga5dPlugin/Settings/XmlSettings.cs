using Gektor.Common.Xml;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Renga5dPlugin.Settings
{
    /// <summary>
    /// The object types the user excluded from export, kept as a list of ids in an XML file in the
    /// user's app-data folder.
    /// </summary>
    public static class XmlSettings
    {
        private static string DisabledCategoriesPath => Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Renga5dPlugin", "DisabledCategories.xml");

        /// <summary>
        /// No file means no type is excluded.
        /// </summary>
        public static Dictionary<Guid, bool> LoadDisabledCategories()
        {
            if (!File.Exists(DisabledCategoriesPath))
            {
                return new Dictionary<Guid, bool>();
            }
            var ids = XmlUtils.DeserializeFromXml<List<Guid>>(File.ReadAllText(DisabledCategoriesPath)) ?? new List<Guid>();
            return ids.ToDictionary(id => id, id => true);
        }

        public static void SaveDisabledCategories(Dictionary<Guid, bool> disabledCategories)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(DisabledCategoriesPath));
            File.WriteAllText(DisabledCategoriesPath, XmlUtils.SerializeToXml(disabledCategories.Keys.ToList()));
        }
    }
}
