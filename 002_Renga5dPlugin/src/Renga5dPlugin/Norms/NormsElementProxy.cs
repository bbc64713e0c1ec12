/*
 * Holds an XML-serializable snapshot of an element's norms, colors, user parameters and layers,
 * plus a wrapper over several snapshots stored for one model object. The constructor keeps only
 * user parameters, both on the element and on each layer. ToElement5d converts back without layers
 * or children. The wrapper derives a single estimate number and an ignored flag across its list,
 * and splits entries by whether their id contains '#'.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using Gektor.Common5d.Norms;

namespace Renga5dPlugin.Norms
{
    [Serializable]
    [XmlRoot]
    public class NormsElementProxy
    {
        [XmlAttribute]
        public string Id { get; set; }

        [XmlAttribute]
        public string ElementName { get; set; }

        [XmlAttribute]
        public string Colors { get; set; }

        [XmlArray("Norms")]
        [XmlArrayItem("Norm")]
        public List<Norm> Norms { get; set; }

        [XmlArray("UserParameters")]
        [XmlArrayItem("Parameter")]
        public List<Parameter> UserParameters { get; set; }

        [XmlArray("Children")]
        [XmlArrayItem("ChildElement")]
        public List<NormsElementProxy> Children { get; set; }

        [XmlArray("Layers")]
        [XmlArrayItem("Layer")]
        public List<Layer> Layers { get; set; }

        public string EstimateNo
        {
            get
            {
                // Takes the value of the first user parameter with exactly this name, or an empty
                // string when there is none or the list is null.
                return UserParameters?.FirstOrDefault(p => string.Equals(p.Name, "Смета №"))?.Value ?? string.Empty;
            }
        }

        /// <summary>
        /// The element counts as ignored only when it has exactly one norm and that norm is marked
        /// ignored.
        /// </summary>
        public bool IsIgnored => Norms?.Count == 1 && Norms.First().IsIgnored;

        private NormsElementProxy()
        {
        }

        public static NormsElementProxy CreateIgnoredElementProxy(string id)
        {
            return new NormsElementProxy()
            {
                Id = id,
                Norms = new List<Norm>() { Norm.CreateIgnored() }
            };
        }

        public NormsElementProxy(Element element, List<Layer> layers = null)
        {
            Id = element.Id;
            ElementName = element.TypeName;
            Colors = element.Colors;
            // Norms is the same list instance as the element's, so later changes to either list
            // show in both.
            Norms = element.Norms; 
            UserParameters = element.Parameters.Where(p => p.IsUserParameter).ToList();

            Layers = layers;
            // The filter replaces each layer's parameter list on the Layer objects that were
            // passed in, so the caller's layers change as well.
            Layers?.ForEach(l => l.Parameters = l.Parameters.Where(p => p.IsUserParameter).ToList());
        }

        public Element ToElement5d()
        {
            return new Element
            {
                Id = Id,
                Colors = Colors,
                Norms = Norms,
                Parameters = UserParameters
            };
        }
    }

    public class NormsElementProxyEx
    {
        public List<NormsElementProxy> Elements { get; }

        public string EstimateNo
        {
            get
            {
                // An estimate number is returned only when exactly one distinct non-blank value
                // exists. For example, "12", "12" and "" give "12", while "12" and "13" give an
                // empty string.
                var estimates = Elements.Select(n => n.EstimateNo).Where(e => !string.IsNullOrWhiteSpace(e)).Distinct();
                if (estimates.Count() != 1)
                    return string.Empty;
                return estimates.First();
            }
        }

        public bool IsIgnored
        {
            get
            { 
                // All returns true for an empty list, so an empty wrapper counts as ignored.
                return Elements.All(e => e.IsIgnored);
            }
        }

        public NormsElementProxyEx(List<NormsElementProxy> elements)
        {
            Elements = elements;
        }

        public NormsElementProxy GetTopLevelElement()
        {
            // Returns the first entry whose id has no '#', or null when there is none or Elements
            // is null.
            return Elements?.Find(e => !e.Id.Contains('#'));
        }
        
        public List<NormsElementProxy> GetReinforcementElements()
        {
            return Elements.Where(e => e.Id.Contains('#')).ToList();
        }
    }
}
