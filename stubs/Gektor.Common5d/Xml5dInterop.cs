// Replacement of the maker's Gektor.Common5d library: reading and writing the 5D XML and costs
// files.
using System.IO;
using System.Text;
using Gektor.Common.Xml;
using Gektor.Common5d.Costs;
using Gektor.Common5d.Norms;

namespace Gektor.Common5d
{
    public static class Xml5dInterop
    {
        /// <summary>
        /// Null when the file can't be read.
        /// </summary>
        public static Document LoadXml5D(string filePath) => Load<Document>(filePath);

        /// <summary>
        /// Null when the file can't be read.
        /// </summary>
        public static Constructions LoadCosts(string filePath) => Load<Constructions>(filePath);

        /// <summary>
        /// False when the file can't be written.
        /// </summary>
        public static bool SaveToXml5D(Document doc, string filePath)
        {
            try
            {
                // The XML declares UTF-16, the encoding it was written in.
                File.WriteAllText(filePath, XmlUtils.SerializeToXml(doc), Encoding.Unicode);
                return true;
            }
            catch
            {
                return false;
            }
        }

        private static T Load<T>(string filePath) where T : class
        {
            try
            {
                return XmlUtils.DeserializeFromXml<T>(File.ReadAllText(filePath));
            }
            catch
            {
                return null;
            }
        }
    }
}
