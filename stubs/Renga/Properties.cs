// Stand-in for Renga's API: the property manager. A property registered and assigned to an object
// type appears on every object of that type (EntityTypes.Project: on the project info);
// unregistering removes it with its values. Each value is kept in its own type, and a getter of
// another type gives that type's default.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Renga
{
    public class PropertyManager : IPropertyManager
    {
        private readonly Dictionary<Guid, PropertyDescription> _descriptions = new Dictionary<Guid, PropertyDescription>();
        private readonly Dictionary<Guid, HashSet<Guid>> _types = new Dictionary<Guid, HashSet<Guid>>();
        private readonly Dictionary<Guid, Dictionary<object, Property>> _values = new Dictionary<Guid, Dictionary<object, Property>>();

        public IPropertyDescription CreatePropertyDescription(string name_, PropertyType type_)
        {
            return new PropertyDescription { Name = name_, Type = type_ };
        }

        public void RegisterProperty2(Guid propertyId, IPropertyDescription pDescription)
        {
            _descriptions.Add(propertyId, (PropertyDescription)pDescription);
            _types.Add(propertyId, new HashSet<Guid>());
            _values.Add(propertyId, new Dictionary<object, Property>());
        }

        public void UnregisterProperty(Guid propertyId)
        {
            _descriptions.Remove(propertyId);
            _types.Remove(propertyId);
            _values.Remove(propertyId);
        }

        public bool IsPropertyRegistered(Guid propertyId) => _descriptions.ContainsKey(propertyId);

        public void AssignPropertyToType(Guid propertyId, Guid objectType_) => _types[propertyId].Add(objectType_);

        public bool IsPropertyAssignedToType(Guid propertyId, Guid objectType_)
        {
            return _types.TryGetValue(propertyId, out var types) && types.Contains(objectType_);
        }

        public IPropertyDescription GetPropertyDescription2(Guid propertyId)
        {
            return _descriptions.TryGetValue(propertyId, out var description) ? description : null;
        }

        public void SetPropertyName(Guid propertyId, string Name) => _descriptions[propertyId].Name = Name;

        internal IEnumerable<Guid> GetIds(Guid objectType) => _types.Where(t => t.Value.Contains(objectType)).Select(t => t.Key);

        internal Property GetProperty(Guid propertyId, object owner, Guid objectType)
        {
            if (!IsPropertyAssignedToType(propertyId, objectType))
                return null;

            var values = _values[propertyId];
            if (!values.TryGetValue(owner, out var property))
                values.Add(owner, property = new Property(_descriptions[propertyId]));
            return property;
        }
    }

    public class PropertyDescription : IPropertyDescription
    {
        public string Name { get; internal set; }

        internal PropertyType Type { get; set; }
    }

    public class PropertyContainer : IPropertyContainer
    {
        private readonly PropertyManager _manager;
        private readonly object _owner;
        private readonly Guid _objectType;

        internal PropertyContainer(PropertyManager manager, object owner, Guid objectType)
        {
            _manager = manager;
            _owner = owner;
            _objectType = objectType;
        }

        public IProperty Get(Guid propertyId) => _manager.GetProperty(propertyId, _owner, _objectType);

        public bool Contains(Guid propertyId) => _manager.IsPropertyAssignedToType(propertyId, _objectType);

        public IGuidCollection GetIds() => new ItemList(_manager.GetIds(_objectType).Cast<object>());
    }

    public class Property : IProperty
    {
        private readonly PropertyDescription _description;
        private object _value;

        internal Property(PropertyDescription description)
        {
            _description = description;
        }

        public string Name => _description.Name;

        public PropertyType Type => _description.Type;

        public bool HasValue() => _value != null;

        public void SetDoubleValue(double value_) => _value = value_;

        public void SetStringValue(string value_) => _value = value_;

        private T Value<T>() => _value is T value ? value : default;

        public double GetDoubleValue() => Value<double>();

        public string GetStringValue() => Value<string>() ?? string.Empty;

        /// <summary>
        /// This getter and the other unit getters below ignore the unit and return the stored
        /// number as set, unlike Renga, which converts the value to the unit asked for.
        /// </summary>
        public double GetAngleValue(AngleUnit unit) => Value<double>();

        public double GetAreaValue(AreaUnit unit) => Value<double>();

        public bool GetBooleanValue() => Value<bool>();

        public string GetEnumerationValue() => Value<string>() ?? string.Empty;

        public int GetIntegerValue() => Value<int>();

        public double GetLengthValue(LengthUnit unit) => Value<double>();

        public Logical GetLogicalValue() => Value<Logical>();

        public double GetMassValue(MassUnit unit) => Value<double>();

        public double GetVolumeValue(VolumeUnit unit) => Value<double>();
    }
}
