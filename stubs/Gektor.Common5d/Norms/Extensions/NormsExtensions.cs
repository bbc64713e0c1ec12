// Replacement of the maker's Gektor.Common5d library: helpers over the 5D document model.
using System.Collections.Generic;
using System.Linq;

namespace Gektor.Common5d.Norms.Extensions
{
    public static class NormsExtensions
    {
        private const string StructureType = "Структура";
        private const string EstimateNoName = "Смета №";

        /// <summary>
        /// The element's own layers, from its structure parameter; empty without one.
        /// </summary>
        public static List<Layer> GetLayers(this Element element)
        {
            return element.Parameters?.FirstOrDefault(p => p.Type == StructureType)?.Layers ?? new List<Layer>();
        }

        /// <summary>
        /// The layer's material name, or its id when it has none.
        /// </summary>
        public static string GetLayerName(this Layer layer)
        {
            return string.IsNullOrEmpty(layer.MaterialName) ? layer.LayerId : layer.MaterialName;
        }

        /// <summary>
        /// Sets the user parameter that holds the estimate number.
        /// </summary>
        public static void SetEstimateNo(this Element element, string estimateNo)
        {
            if (element.Parameters == null)
                element.Parameters = new List<Parameter>();

            var parameter = element.Parameters.FirstOrDefault(p => p.IsUserParameter && p.Name == EstimateNoName);
            if (parameter == null)
            {
                parameter = new Parameter { Name = EstimateNoName, Type = "Text", Unit = string.Empty, IsUserParameter = true };
                element.Parameters.Add(parameter);
            }
            parameter.Value = estimateNo;
        }
    }
}
