// Stand-in for Renga's API: the enums the plug-in uses, with the members it names.
namespace Renga
{
    public enum ImageFormat
    {
        ImageFormat_PNG,
    }

    public enum LengthUnit
    {
        LengthUnit_Meters,
    }

    public enum MassUnit
    {
        MassUnit_Tons,
    }

    public enum VolumeUnit
    {
        VolumeUnit_Meters3,
    }

    /// <summary>
    /// Has no members in this stub, unlike Renga's Logical enum, which defines named values.
    /// </summary>
    public enum Logical
    {
    }

    public enum MessageIcon
    {
        MessageIcon_Error,
        MessageIcon_Info,
        MessageIcon_Warning,
    }

    public enum ParameterType
    {
        ParameterType_IntID,
        ParameterType_Length,
        ParameterType_Angle,
        ParameterType_Area,
        ParameterType_Volume,
        ParameterType_Mass,
        ParameterType_Bool,
        ParameterType_Int,
        ParameterType_Double,
        ParameterType_String,
    }

    public enum ParameterValueType
    {
        ParameterValueType_Double,
        ParameterValueType_String,
        ParameterValueType_Int,
        ParameterValueType_Bool,
    }

    public enum PropertyType
    {
        PropertyType_Double,
        PropertyType_String,
        PropertyType_Angle,
        PropertyType_Area,
        PropertyType_Boolean,
        PropertyType_Enumeration,
        PropertyType_Integer,
        PropertyType_Length,
        PropertyType_Logical,
        PropertyType_Mass,
        PropertyType_Volume,
    }

    public enum QuantityType
    {
        QuantityType_Count,
        QuantityType_Length,
        QuantityType_Area,
        QuantityType_Volume,
        QuantityType_Mass,
    }

    public enum ReinforcementUnitType
    {
        ReinforcementUnitType_Unknown,
        ReinforcementUnitType_Cage,
    }
}
