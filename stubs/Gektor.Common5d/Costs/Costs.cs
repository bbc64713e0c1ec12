// Replacement of the maker's Gektor.Common5d library: the costs file and its cost figures.
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Xml.Serialization;

namespace Gektor.Common5d.Costs
{
    public enum CostType
    {
        Number,
        Text,
    }

    public enum CostsUpdateMode
    {
        [Description("Заменить показатели элементов из файла")]
        ReplaceAll,
        [Description("Удалить все показатели проекта и загрузить из файла")]
        Replace,
        [Description("Объединить с имеющимися показателями")]
        Merge,
    }

    /// <summary>
    /// The costs file: one construction per model element.
    /// </summary>
    [XmlRoot("Constructions")]
    public class Constructions
    {
        [XmlElement("Construction")]
        public List<Construction> ConstructionsList { get; } = new List<Construction>();
    }

    public class Construction
    {
        /// <summary>
        /// The unique id of the model element.
        /// </summary>
        [XmlAttribute]
        public string Id { get; set; }

        [XmlElement("Cost")]
        public List<Cost> Costs { get; set; } = new List<Cost>();

        /// <summary>
        /// One cost per display name; where both sides have one, the left side's is kept.
        /// </summary>
        public static Construction operator +(Construction a, Construction b)
        {
            var names = new HashSet<string>(a.Costs.Select(c => c.DisplayName));
            return new Construction
            {
                Id = a.Id,
                Costs = a.Costs.Concat(b.Costs.Where(c => !names.Contains(c.DisplayName))).ToList(),
            };
        }
    }

    public class Cost
    {
        [XmlAttribute]
        public string Name { get; set; }

        [XmlAttribute]
        public string DisplayName { get; set; }

        [XmlAttribute]
        public string Value { get; set; }

        [XmlAttribute]
        public CostType Type { get; set; }

        /// <summary>
        /// Value read in the current culture; text that is not a number gives 0.
        /// </summary>
        public double GetDoubleValue()
        {
            return double.TryParse(Value, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.CurrentCulture, out var value) ? value : 0;
        }
    }

    public class CostInfoCounter<T>
    {
        public CostInfoCounter(T value, int count)
        {
            Value = value;
            Count = count;
        }

        public T Value { get; set; }

        public int Count { get; set; }
    }
}
