// Stand-in for Renga's API: an in-memory project. Its model holds the objects (levels among
// them) with their properties, parameters and quantities; materials, reinforcement styles and the
// other styles are kept in catalogs. Operations do nothing.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Renga
{
    public class Project : IProject
    {
        private readonly Dictionary<Guid, Catalog> _styles = new Dictionary<Guid, Catalog>();
        private readonly PropertyManager _propertyManager = new PropertyManager();

        public Project()
        {
            Model = new Model(_propertyManager);
            ProjectInfo = new ProjectInfo(_propertyManager);
        }

        public string FilePath { get; set; }

        public Model Model { get; }

        public IPropertyManager PropertyManager => _propertyManager;

        public IProjectInfo ProjectInfo { get; }

        /// <summary>
        /// Materials, layered materials, rebar styles and reinforcement unit styles, under one
        /// numbering of ids.
        /// </summary>
        public Catalog Materials { get; } = new Catalog();

        public Catalog Styles(Guid styleTypeId)
        {
            if (!_styles.TryGetValue(styleTypeId, out var styles))
                _styles.Add(styleTypeId, styles = new Catalog());
            return styles;
        }

        public IOperation CreateOperation() => new Operation();

        IModel IProject.Model => Model;
        IMaterialManager IProject.MaterialManager => Materials;
        ILayeredMaterialManager IProject.LayeredMaterialManager => Materials;
        IReinforcementUnitStyleManager IProject.ReinforcementUnitStyleManager => Materials;
        IEntityCollection IProject.Assemblies => Styles(StyleTypeIds.Assembly);
        IEntityCollection IProject.BeamStyles => Styles(StyleTypeIds.BeamStyle);
        IEntityCollection IProject.ColumnStyles => Styles(StyleTypeIds.ColumnStyle);
        IEntityCollection IProject.DoorStyles => Styles(StyleTypeIds.DoorStyle);
        IEntityCollection IProject.DuctAccessoryStyles => Styles(StyleTypeIds.DuctAccessoryStyle);
        IEntityCollection IProject.DuctFittingStyles => Styles(StyleTypeIds.DuctFittingStyle);
        IEntityCollection IProject.DuctStyles => Styles(StyleTypeIds.DuctStyle);
        IEntityCollection IProject.ElectricalCircuitLineStyles => Styles(StyleTypeIds.ElectricCircuitLineStyle);
        IEntityCollection IProject.ElectricalConductorStyles => Styles(StyleTypeIds.ElectricalConductorStyle);
        IEntityCollection IProject.ElectricDistributionBoardStyles => Styles(StyleTypeIds.ElectricDistributionBoardStyle);
        IEntityCollection IProject.EquipmentStyles => Styles(StyleTypeIds.EquipmentStyle);
        IEntityCollection IProject.LightFixtureStyles => Styles(StyleTypeIds.LightFixtureStyle);
        IEntityCollection IProject.MechanicalEquipmentStyles => Styles(StyleTypeIds.MechanicalEquipmentStyle);
        IEntityCollection IProject.PipeAccessoryStyles => Styles(StyleTypeIds.PipeAccessoryStyle);
        IEntityCollection IProject.PipeFittingStyles => Styles(StyleTypeIds.PipeFittingStyle);
        IEntityCollection IProject.PipeStyles => Styles(StyleTypeIds.PipeStyle);
        IEntityCollection IProject.PlateStyles => Styles(StyleTypeIds.PlateStyle);
        IEntityCollection IProject.PlumbingFixtureStyles => Styles(StyleTypeIds.PlumbingFixtureStyle);
        IEntityCollection IProject.SystemStyles => Styles(StyleTypeIds.SystemStyle);
        IEntityCollection IProject.WindowStyles => Styles(StyleTypeIds.WindowStyle);
        IEntityCollection IProject.WiringAccessoryStyles => Styles(StyleTypeIds.WiringAccessoryStyle);
    }

    /// <summary>
    /// Start, Apply and Rollback do nothing here, so edits take effect at once and a rollback keeps
    /// them, unlike Renga, where an operation groups model changes and Rollback cancels them.
    /// </summary>
    public class Operation : IOperation
    {
        public void Start()
        {
        }

        public void Apply()
        {
        }

        public void Rollback()
        {
        }
    }

    public class ProjectInfo : IProjectInfo
    {
        private readonly PropertyManager _propertyManager;

        internal ProjectInfo(PropertyManager propertyManager)
        {
            _propertyManager = propertyManager;
        }

        public string UniqueIdS { get; } = Guid.NewGuid().ToString();

        public IPropertyContainer GetProperties() => new PropertyContainer(_propertyManager, this, EntityTypes.Project);
    }

    /// <summary>
    /// The model and its collection of objects. Ids start at 1.
    /// </summary>
    public class Model : IModel, IModelObjectCollection
    {
        private readonly List<ModelObject> _objects = new List<ModelObject>();
        private readonly PropertyManager _propertyManager;

        internal Model(PropertyManager propertyManager)
        {
            _propertyManager = propertyManager;
        }

        public ModelObject AddObject(Guid objectType, string name, int levelId = 0)
        {
            return Add(new ModelObject(_propertyManager, _objects.Count + 1, objectType, name) { LevelId = levelId });
        }

        public LevelObject AddLevel(string name, double elevation)
        {
            return Add(new LevelObject(_propertyManager, _objects.Count + 1, name, elevation));
        }

        private T Add<T>(T modelObject) where T : ModelObject
        {
            _objects.Add(modelObject);
            return modelObject;
        }

        public IModelObjectCollection GetObjects() => this;

        /// <summary>
        /// An unknown unique id gives 0, which no object has.
        /// </summary>
        public int GetIdFromUniqueId(Guid uniqueId_) => _objects.FirstOrDefault(o => o.UniqueId == uniqueId_)?.Id ?? 0;

        public int GetIdFromUniqueIdS(string uniqueId_) => Guid.TryParse(uniqueId_, out var uniqueId) ? GetIdFromUniqueId(uniqueId) : 0;

        public string GetUniqueIdFromIdS(int id_) => _objects.FirstOrDefault(o => o.Id == id_)?.UniqueIdS ?? string.Empty;

        public int Count => _objects.Count;

        public IModelObject GetByIndex(int index) => _objects[index];

        public IModelObject GetById(int Id) => _objects.FirstOrDefault(o => o.Id == Id);

        public Array GetIds() => _objects.Select(o => o.Id).ToArray();
    }

    public class ModelObject : IModelObject, ILevelObject, IObjectWithMaterial, IObjectWithLayeredMaterial, IObjectReinforcementModel
    {
        private readonly PropertyManager _propertyManager;

        internal ModelObject(PropertyManager propertyManager, int id, Guid objectType, string name)
        {
            _propertyManager = propertyManager;
            Id = id;
            ObjectType = objectType;
            Name = name;
        }

        public Guid ObjectType { get; }

        public string ObjectTypeS => ObjectType.ToString();

        public int Id { get; }

        public string Name { get; }

        public Guid UniqueId { get; } = Guid.NewGuid();

        public string UniqueIdS => UniqueId.ToString();

        public int LevelId { get; set; }

        /// <summary>
        /// An id in the project's Materials; 0 means none.
        /// </summary>
        public int MaterialId { get; set; }

        /// <summary>
        /// An id in the project's Materials; 0 means none.
        /// </summary>
        public int LayeredMaterialId { get; set; }

        public QuantityContainer Quantities { get; } = new QuantityContainer();

        public ParameterContainer Parameters { get; } = new ParameterContainer();

        /// <summary>
        /// The object's layers (Usage items), in the order of its layered material's layers.
        /// </summary>
        public ItemList Layers { get; } = new ItemList();

        /// <summary>
        /// Rebar usages (Usage items).
        /// </summary>
        public ItemList RebarUsages { get; } = new ItemList();

        /// <summary>
        /// Reinforcement unit usages (Usage items).
        /// </summary>
        public ItemList UnitUsages { get; } = new ItemList();

        public IPropertyContainer GetProperties() => new PropertyContainer(_propertyManager, this, ObjectType);

        public IQuantityContainer GetQuantities() => Quantities;

        public IParameterContainer GetParameters() => Parameters;

        public bool HasMaterial() => MaterialId != 0;

        public bool HasLayeredMaterial() => LayeredMaterialId != 0;

        public ILayerCollection GetLayers() => Layers;

        public IRebarUsageCollection GetRebarUsages() => RebarUsages;

        public IReinforcementUnitUsageCollection GetReinforcementUnitUsages() => UnitUsages;
    }

    public class LevelObject : ModelObject, ILevel
    {
        internal LevelObject(PropertyManager propertyManager, int id, string name, double elevation)
            : base(propertyManager, id, ObjectTypes.Level, name)
        {
            Elevation = elevation;
        }

        public double Elevation { get; }

        public string LevelName => Name;
    }

    /// <summary>
    /// A list that serves as any of the API's indexed collections; each Get casts the item.
    /// </summary>
    public class ItemList : List<object>, IGuidCollection, ILayerCollection, IMaterialLayerCollection,
        IRebarUsageCollection, IReinforcementUnitUsageCollection
    {
        public ItemList()
        {
        }

        public ItemList(IEnumerable<object> items) : base(items)
        {
        }

        Guid IGuidCollection.Get(int index) => (Guid)this[index];
        ILayer ILayerCollection.Get(int index) => (ILayer)this[index];
        IMaterialLayer IMaterialLayerCollection.Get(int index) => (IMaterialLayer)this[index];
        IRebarUsage IRebarUsageCollection.Get(int index) => (IRebarUsage)this[index];
        IReinforcementUnitUsage IReinforcementUnitUsageCollection.Get(int index) => (IReinforcementUnitUsage)this[index];
    }
}
