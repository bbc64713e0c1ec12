// Replacement of the maker's Gektor.Common5d library: an element of the 5D XML document with its
// parameters and layers.
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace Gektor.Common5d.Norms
{
    public class Element
    {
        [XmlAttribute]
        public string Id { get; set; }

        [XmlAttribute]
        public string ParentId { get; set; }

        [XmlAttribute]
        public string ParentType { get; set; }

        [XmlAttribute]
        public string CategoryId { get; set; }

        [XmlAttribute]
        public string CategoryName { get; set; }

        [XmlAttribute]
        public string FamilyName { get; set; }

        [XmlAttribute]
        public string TypeName { get; set; }

        [XmlAttribute]
        public string LevelId { get; set; }

        [XmlAttribute]
        public string Colors { get; set; }

        [XmlAttribute]
        public bool IsUpdated { get; set; }

        public List<Parameter> Parameters { get; set; }

        public List<Norm> Norms { get; set; }

        public bool HasNorms => Norms?.Count > 0;

        public bool HasUserParams => Parameters?.Any(p => p.IsUserParameter) == true;

        public bool HasColors => !string.IsNullOrEmpty(Colors);

        /// <summary>
        /// Leaves the ignored marker as the element's only norm.
        /// </summary>
        public void SetAsIgnoredElement()
        {
            Norms = new List<Norm> { Norm.CreateIgnored() };
        }
    }

    public class Parameter
    {
        [XmlAttribute]
        public string Name { get; set; }

        [XmlAttribute]
        public string Value { get; set; }

        [XmlAttribute]
        public string Type { get; set; }

        [XmlAttribute]
        public string Unit { get; set; }

        /// <summary>
        /// Set on parameters the user entered in the estimating module rather than read from the
        /// model.
        /// </summary>
        [XmlAttribute]
        public bool IsUserParameter { get; set; }

        /// <summary>
        /// The layers of a structure parameter.
        /// </summary>
        public List<Layer> Layers { get; set; }

        /// <summary>
        /// The values of a material parameter.
        /// </summary>
        public List<Parameter> Parameters { get; set; }
    }

    public class Layer
    {
        [XmlAttribute]
        public string LayerId { get; set; }

        [XmlAttribute]
        public string Function { get; set; }

        [XmlAttribute]
        public string MaterialName { get; set; }

        public List<Parameter> Parameters { get; set; }

        public bool HasUserParameters => Parameters?.Any(p => p.IsUserParameter) == true;
    }
}
