// Replacement of the maker's Gektor.Common library: XML serialization helpers.
using System.IO;
using System.Xml.Serialization;

namespace Gektor.Common.Xml
{
    public static class XmlUtils
    {
        public static string SerializeToXml<T>(T obj)
        {
            using (var writer = new StringWriter())
            {
                new XmlSerializer(typeof(T)).Serialize(writer, obj);
                return writer.ToString();
            }
        }

        /// <summary>
        /// Text that can't be read gives default(T).
        /// </summary>
        public static T DeserializeFromXml<T>(string xml)
        {
            try
            {
                using (var reader = new StringReader(xml))
                {
                    return (T)new XmlSerializer(typeof(T)).Deserialize(reader);
                }
            }
            catch
            {
                return default;
            }
        }
    }
}
