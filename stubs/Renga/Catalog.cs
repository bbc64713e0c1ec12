// Stand-in for Renga's API: catalogs of materials, reinforcement styles and other styles, looked
// up by id, and the items they hold.
using System.Collections.Generic;

namespace Renga
{
    /// <summary>
    /// Items are numbered from 1 in the order they are added; an unknown id or an item of another
    /// kind gives null.
    /// </summary>
    public class Catalog : IMaterialManager, ILayeredMaterialManager, IReinforcementUnitStyleManager, IEntityCollection
    {
        private readonly List<object> _items = new List<object>();

        public int Add(object item)
        {
            _items.Add(item);
            return _items.Count;
        }

        private T Get<T>(int id) where T : class => id > 0 && id <= _items.Count ? _items[id - 1] as T : null;

        public IMaterial GetMaterial(int MaterialId) => Get<IMaterial>(MaterialId);

        public ILayeredMaterial GetLayeredMaterial(int Id) => Get<ILayeredMaterial>(Id);

        public IReinforcementUnitStyle GetUnitStyle(int id) => Get<IReinforcementUnitStyle>(id);

        public IRebarStyle GetRebarStyle(int id) => Get<IRebarStyle>(id);

        public IEntity GetById(int Id) => Get<IEntity>(Id);
    }

    public class Material : IMaterial
    {
        public string Name { get; set; }

        public double Density { get; set; }

        public Color Color { get; set; }
    }

    public class LayeredMaterial : ILayeredMaterial
    {
        /// <summary>
        /// MaterialLayer items.
        /// </summary>
        public ItemList Layers { get; } = new ItemList();

        IMaterialLayerCollection ILayeredMaterial.Layers => Layers;

        public int BaseLayerIndex { get; set; }
    }

    public class MaterialLayer : IMaterialLayer
    {
        public int Id { get; set; }

        public IMaterial Material { get; set; }
    }

    public class RebarStyle : IRebarStyle
    {
        public string Name { get; set; }

        public string GradeName { get; set; }

        public double Diameter { get; set; }

        public int MaterialId { get; set; }

        public double GradeTensileStrength { get; set; }
    }

    public class ReinforcementUnitStyle : IReinforcementUnitStyle
    {
        public ReinforcementUnitType UnitType { get; set; }

        public string Name { get; set; }

        /// <summary>
        /// Usage items.
        /// </summary>
        public ItemList RebarUsages { get; } = new ItemList();

        public IRebarUsageCollection GetRebarUsages() => RebarUsages;
    }

    /// <summary>
    /// A style entity, such as a beam style.
    /// </summary>
    public class Style : IEntity
    {
        public string Name { get; set; }

        public System.Guid TypeId { get; set; }
    }
}
