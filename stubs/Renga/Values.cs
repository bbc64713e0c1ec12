// Stand-in for Renga's API: parameters and quantities of model objects, layers and reinforcement
// usages, as the host sets them.
using System;
using System.Collections.Generic;

namespace Renga
{
    public class ParameterContainer : IParameterContainer
    {
        private readonly Dictionary<Guid, ObjectParameter> _parameters = new Dictionary<Guid, ObjectParameter>();

        /// <summary>
        /// The value's type (double, string, int or bool) gives the parameter's value type.
        /// </summary>
        public void Add(Guid id, string name, ParameterType type, object value)
        {
            _parameters.Add(id, new ObjectParameter(name, type, value));
        }

        public IGuidCollection GetIds()
        {
            var ids = new ItemList();
            foreach (var id in _parameters.Keys)
                ids.Add(id);
            return ids;
        }

        public IParameter Get(Guid Id) => _parameters.TryGetValue(Id, out var parameter) ? parameter : null;
    }

    public class ObjectParameter : IParameter, IParameterDefinition
    {
        private readonly object _value;

        internal ObjectParameter(string name, ParameterType type, object value)
        {
            Name = name;
            ParameterType = type;
            _value = value;
        }

        public string Name { get; }

        public ParameterType ParameterType { get; }

        public IParameterDefinition Definition => this;

        public ParameterValueType ValueType
        {
            get
            {
                switch (_value)
                {
                    case string _:
                        return ParameterValueType.ParameterValueType_String;
                    case int _:
                        return ParameterValueType.ParameterValueType_Int;
                    case bool _:
                        return ParameterValueType.ParameterValueType_Bool;
                    default:
                        return ParameterValueType.ParameterValueType_Double;
                }
            }
        }

        public bool HasValue() => _value != null;

        private T Value<T>() => _value is T value ? value : default;

        public bool GetBoolValue() => Value<bool>();

        public int GetIntValue() => Value<int>();

        public double GetDoubleValue() => Value<double>();

        public string GetStringValue() => Value<string>() ?? string.Empty;
    }

    public class QuantityContainer : IQuantityContainer
    {
        private readonly Dictionary<Guid, Quantity> _quantities = new Dictionary<Guid, Quantity>();

        public void Add(Guid id, QuantityType type, double value)
        {
            _quantities.Add(id, new Quantity(type, value));
        }

        public bool Contains(Guid Id) => _quantities.ContainsKey(Id);

        public IQuantity Get(Guid Id) => _quantities.TryGetValue(Id, out var quantity) ? quantity : null;
    }

    /// <summary>
    /// A quantity's value, read in whatever unit is asked for.
    /// </summary>
    public class Quantity : IQuantity
    {
        private readonly double _value;

        internal Quantity(QuantityType type, double value)
        {
            Type = type;
            _value = value;
        }

        public QuantityType Type { get; }

        /// <summary>
        /// HasValue is fixed at true here, while in Renga a quantity can report that it has no
        /// value.
        /// </summary>
        public bool HasValue() => true;

        public int AsCount() => (int)_value;

        public double AsLength(LengthUnit unit) => _value;

        public double AsArea(AreaUnit unit) => _value;

        public double AsVolume(VolumeUnit unit) => _value;

        public double AsMass(MassUnit unit) => _value;
    }

    /// <summary>
    /// An object layer, or a rebar or reinforcement unit usage: its quantities, and for a usage the
    /// id of its style.
    /// </summary>
    public class Usage : ILayer, IRebarUsage, IReinforcementUnitUsage
    {
        public int StyleId { get; set; }

        public QuantityContainer Quantities { get; } = new QuantityContainer();

        public IQuantityContainer GetQuantities() => Quantities;
    }
}
