// Replacement of the maker's Gektor.Common5d library: the 5D XML document and its metadata.
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Gektor.Common5d.Norms
{
    public enum DocumentStatus
    {
        Merged,
        OutputSent,
    }

    /// <summary>
    /// The exchange document between the plug-in and the estimating module.
    /// </summary>
    public class Document
    {
        [XmlAttribute]
        public string Id { get; set; }

        [XmlAttribute]
        public DocumentStatus Status { get; set; }

        [XmlAttribute]
        public string DateTime { get; set; }

        [XmlAttribute]
        public string CreatingApplication { get; set; }

        [XmlAttribute]
        public string FileName { get; set; }

        [XmlAttribute]
        public string NormBase { get; set; }

        [XmlAttribute]
        public string BaseDate { get; set; }

        [XmlAttribute]
        public string PriceDate { get; set; }

        public List<Section> Sections { get; set; }

        public List<Level> Levels { get; set; }

        public List<Element> Elements { get; set; }
    }

    public class Level
    {
        [XmlAttribute]
        public string Id { get; set; }

        [XmlAttribute]
        public string Name { get; set; }

        [XmlAttribute]
        public string Height { get; set; }

        [XmlAttribute]
        public string Unit { get; set; }
    }

    /// <summary>
    /// A section of the estimate's structure; the plug-in only stores and passes sections on.
    /// </summary>
    public class Section
    {
    }

    /// <summary>
    /// The estimate's metadata as the project keeps it.
    /// </summary>
    public class NormsMetaData
    {
        public string DocumentId { get; set; }

        public string NormBase { get; set; }

        public string BaseDate { get; set; }

        public string PriceDate { get; set; }

        public List<Section> Sections { get; set; }
    }
}
