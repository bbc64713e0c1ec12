/*
 * Declares managed views of existing COM interfaces for reading project, property, quantity and
 * rebar data, and for registering properties and assigning them to object types. The interfaces
 * chain together: project info hands out a property container whose Get returns one property by
 * Guid, rebar usages hand out quantity containers that return quantities by Guid, and the property
 * manager creates descriptions that RegisterProperty2 then takes. Every call crosses into the
 * native object, and failure HRESULTs surface in managed code as exceptions.
 */
namespace Renga
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// ComImport without an InterfaceType attribute makes the interface dual, so early-bound calls
    /// use vtable slots in declaration order. Members must therefore keep the order and count the
    /// native interface expects, while DispId values serve only IDispatch calls.
    /// </summary>
    [ComImport, Guid("0E1F3D79-34B1-47D4-83B5-2DE09BF8B719")]
    public interface IProjectInfo
    {
        [DispId(5)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IPropertyContainer GetProperties();

        [DispId(7)]
        string UniqueIdS { [return: MarshalAs(UnmanagedType.BStr)][DispId(7)] get; }

    }

    /// <summary>
    /// Typed getters sit beside the generic double and string accessors, and Type reports which
    /// kind of value a property holds.
    /// </summary>
    [Guid("8BCCA074-D8D4-4EBB-85FF-E558DB1660ED"), ComImport]
    public interface IProperty
    {
        [DispId(1)]
        void SetDoubleValue([In] double value_);

        [DispId(2)]
        void SetStringValue([In, MarshalAs(UnmanagedType.BStr)] string value_);

        [DispId(3)]
        double GetDoubleValue();

        [DispId(4)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetStringValue();

        [DispId(5)]
        PropertyType Type { [DispId(5)] get; }

        /// <summary>
        /// In COM interop a bool return marshals as VARIANT_BOOL by default, so it needs no
        /// MarshalAs attribute.
        /// </summary>
        [DispId(7)]
        bool HasValue();

        [DispId(10)]
        string Name { [DispId(10)][return: MarshalAs(UnmanagedType.BStr)] get; }

        /// <summary>
        /// Getters that take a unit receive the unit enum by value, and the double they return is
        /// in that unit.
        /// </summary>
        [DispId(20)]
        double GetAngleValue([In] AngleUnit unit);

        [DispId(21)]
        double GetAreaValue([In] AreaUnit unit);

        [DispId(22)]
        bool GetBooleanValue();

        [DispId(23)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetEnumerationValue();

        [DispId(24)]
        int GetIntegerValue();

        [DispId(25)]
        double GetLengthValue([In] LengthUnit unit);

        [DispId(26)]
        Logical GetLogicalValue();

        [DispId(27)]
        double GetMassValue([In] MassUnit unit);

        [DispId(28)]
        double GetVolumeValue([In] VolumeUnit unit);
    }

    [Guid("F8C7F785-4DA3-4F3F-BB0D-A6E41A5B86A2"), ComImport]
    public interface IPropertyContainer
    {
        /// <summary>
        /// Contains tests a Guid and returns a bool, so it can be called before Get for the same
        /// Guid.
        /// </summary>
        [DispId(1)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IProperty Get([In] Guid propertyId);

        [DispId(2)]
        bool Contains([In] Guid propertyId);

        [DispId(5)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IGuidCollection GetIds();
    }

    [ComImport, Guid("1D239235-D8BE-4E3C-8291-81AEF7CF1F4C")]
    public interface IPropertyDescription
    {
        [DispId(1)]
        string Name { [return: MarshalAs(UnmanagedType.BStr)][DispId(1)] get; }

    }

    [Guid("58500A91-B7BB-4DFF-BA50-A46F28407954"), ComImport]
    public interface IPropertyManager
    {
        [DispId(2)]
        void UnregisterProperty([In] Guid propertyId);

        [DispId(6)]
        bool IsPropertyRegistered([In] Guid propertyId);

        /// <summary>
        /// The property Guid comes first and the object type Guid second. Swapping them still
        /// compiles, because both parameters are Guid.
        /// </summary>
        [DispId(7)]
        void AssignPropertyToType([In] Guid propertyId, [In] Guid objectType_);

        [DispId(9)]
        bool IsPropertyAssignedToType([In] Guid propertyId, [In] Guid objectType_);

        /// <summary>
        /// A new property is built by creating a description from a name and a type, then passing
        /// that description to RegisterProperty2 under a chosen Guid.
        /// </summary>
        [DispId(21)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IPropertyDescription CreatePropertyDescription(
            [In, MarshalAs(UnmanagedType.BStr)] string name_, 
            [In] PropertyType type_);

        [DispId(22)]
        void RegisterProperty2([In] Guid propertyId, 
            [In, MarshalAs(UnmanagedType.Interface)] IPropertyDescription pDescription);

        [DispId(24)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IPropertyDescription GetPropertyDescription2([In] Guid propertyId);

        [DispId(27)]
        void SetPropertyName(
            [In] Guid propertyId, 
            [In, MarshalAs(UnmanagedType.BStr)] string Name);

    }

    [ComImport, Guid("060AF337-D388-43DD-A1AD-5FB5C56A3564")]
    public interface IQuantity
    {
        [DispId(1)]
        bool HasValue();

        [DispId(2)]
        QuantityType Type { [DispId(2)] get; }

        [DispId(3)]
        int AsCount();

        [DispId(4)]
        double AsLength([In] LengthUnit unit);

        [DispId(5)]
        double AsArea([In] AreaUnit unit);

        [DispId(6)]
        double AsVolume([In] VolumeUnit unit);

        [DispId(7)]
        double AsMass([In] MassUnit unit);
    }

    [Guid("C25F8E02-57B2-41AF-8E2A-93C555C7BEAD"), ComImport]
    public interface IQuantityContainer
    {
        [DispId(1)]
        bool Contains([In] Guid Id);

        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(2)]
        IQuantity Get([In] Guid Id);
    }

    [Guid("DCBD4CCB-E29B-4D86-87EA-4F8C4A667F24"), ComImport]
    public interface IRebarStyle
    {
        [DispId(2)]
        string Name { [DispId(2)][return: MarshalAs(UnmanagedType.BStr)] get; }

        [DispId(3)]
        string GradeName { [DispId(3)][return: MarshalAs(UnmanagedType.BStr)] get; }

        [DispId(4)]
        double Diameter { [DispId(4)] get; }

        [DispId(5)]
        int MaterialId { [DispId(5)] get; }

        [DispId(6)]
        double GradeTensileStrength { [DispId(6)] get; }

    }

    [Guid("2F9B4D51-D10E-4D30-87B6-7AC577DC2AB9"), ComImport]
    public interface IRebarUsage
    {
        [DispId(1)]
        int StyleId { [DispId(1)] get; }

        [DispId(2)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IQuantityContainer GetQuantities();
    }

    [Guid("EDC0687A-FED9-4F83-A123-9E1A7AF0B44E"), ComImport]
    public interface IRebarUsageCollection
    {
        /// <summary>
        /// Count and Get together allow a plain loop over the usages, and each usage exposes its
        /// StyleId and a quantity container.
        /// </summary>
        [DispId(1)]
        int Count { [DispId(1)] get; }

        [DispId(2)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IRebarUsage Get([In] int index);
    }
}
