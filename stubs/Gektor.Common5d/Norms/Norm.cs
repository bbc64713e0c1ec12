// Replacement of the maker's Gektor.Common5d library: a norm assigned to an element, with its
// resources and corrections.
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace Gektor.Common5d.Norms
{
    public class Norm
    {
        [XmlAttribute]
        public string Code { get; set; }

        [XmlAttribute]
        public string Name { get; set; }

        /// <summary>
        /// The layer the norm belongs to; empty for the element itself.
        /// </summary>
        [XmlAttribute]
        public string LayerId { get; set; }

        [XmlAttribute]
        public string NormType { get; set; }

        [XmlAttribute]
        public string Formula { get; set; }

        [XmlAttribute]
        public string Volume { get; set; }

        [XmlAttribute]
        public string Unit { get; set; }

        /// <summary>
        /// Marks an element excluded from the estimate.
        /// </summary>
        [XmlAttribute]
        public bool IsIgnored { get; set; }

        public List<Resource> Resources { get; set; }

        public List<Correction> Corrections { get; set; }

        public bool HasResources => Resources?.Count > 0;

        public bool HasCorrection => Corrections?.Count > 0;

        public string GetCorrectionString() => string.Join("; ", (Corrections ?? new List<Correction>()).Select(c => c.Name));

        public static Norm CreateIgnored()
        {
            return new Norm { Name = "Исключён из сметных расчётов", IsIgnored = true };
        }
    }

    public class Resource
    {
        [XmlAttribute]
        public string Code { get; set; }

        [XmlAttribute]
        public string Basecode { get; set; }

        [XmlAttribute]
        public string Name { get; set; }

        [XmlAttribute]
        public string Unit { get; set; }

        [XmlAttribute]
        public string Norm { get; set; }

        [XmlAttribute]
        public string Fnorm { get; set; }

        [XmlAttribute]
        public bool MustHaveCalculatedValue { get; set; }
    }

    public class Correction
    {
        [XmlAttribute]
        public string Name { get; set; }
    }
}
