/*
 * Converts a Renga property into a 5D Parameter. GetPropertyValue reads the value in fixed units:
 * degrees for angles, square meters, meters, tons and cubic meters. GetPropertyUnits and
 * GetParameter5dType then label it by the same property type, so the unit read in each value
 * branch and the default unit constant for that type describe the same number and must be changed
 * together.
 */
using Gektor.Common5d.Norms;

using Renga5dPlugin.Utils;

namespace Renga5dPlugin.Renga5dExtensions
{
  using Renga;

  using System.Runtime.ExceptionServices;

  public static class IPropertyExtensions
  {
    #region Methods

    [HandleProcessCorruptedStateExceptions]
    public static Parameter ToParameter5d(this IProperty property)
    {
      // A property without a value produces null, and container conversion then skips it.
      if (!property.HasValue())
      {
        return null;
      }

      return new Parameter
      {
        Name = property.Name,
        Value = property.GetPropertyValue()?.ToString(), // Всегда сохраняем значение в Value (для обратной совместимости)
        Unit = property.GetPropertyUnits(),
        Type = GetParameter5dType(property), // В определенных случаях уже Value не храним в таком типе (Материалы, слои конструкция)
      };
    }

    #endregion

    #region Common

    /// <summary>
    /// Returns null for a null or valueless property and for unlisted types. Real and integer
    /// values pass through the Validate helpers.
    /// </summary>
    public static object GetPropertyValue(this IProperty property)
    {
      if (property == null || !property.HasValue())
      {
        return null;
      }

      switch (property.Type)
      {
        case PropertyType.PropertyType_Angle:
          // Angles are read in degrees, but GetPropertyUnits returns an empty unit for them.
          return property.GetAngleValue(AngleUnit.AngleUnit_Degrees).ValidateRealValue();
        case PropertyType.PropertyType_Double:
          return property.GetDoubleValue().ValidateRealValue();
        case PropertyType.PropertyType_String:
          return property.GetStringValue();
        case PropertyType.PropertyType_Area:
          return property.GetAreaValue(AreaUnit.AreaUnit_Meters2).ValidateRealValue();
        case PropertyType.PropertyType_Boolean:
          return property.GetBooleanValue();
        case PropertyType.PropertyType_Enumeration:
          // Enumeration values are returned as they come, and GetParameter5dType labels them as
          // text.
          return property.GetEnumerationValue();
        case PropertyType.PropertyType_Integer:
          return property.GetIntegerValue().ValidateIntegerValue();
        case PropertyType.PropertyType_Length:
          return property.GetLengthValue(LengthUnit.LengthUnit_Meters).ValidateRealValue();
        case PropertyType.PropertyType_Logical:
          return property.GetLogicalValue();
        case PropertyType.PropertyType_Mass:
          return property.GetMassValue(MassUnit.MassUnit_Tons).ValidateRealValue();
        case PropertyType.PropertyType_Volume:
          return property.GetVolumeValue(VolumeUnit.VolumeUnit_Meters3).ValidateRealValue();
        default:
          return null;
      }
    }

    /// <summary>
    /// Not an extension method, so it is called with the property as an ordinary argument. Boolean
    /// and logical properties share one type, and so do string and enumeration. Unlisted types give
    /// an empty string.
    /// </summary>
    public static string GetParameter5dType(IProperty property)
    {
      if (property == null)
      {
        return null;
      }

      switch (property.Type)
      {
        case PropertyType.PropertyType_Double:
        case PropertyType.PropertyType_Integer:
          return Constants.NUMBER_TYPE;
        case PropertyType.PropertyType_String:
        case PropertyType.PropertyType_Enumeration:
          return Constants.TEXT_TYPE;
        case PropertyType.PropertyType_Angle:
          return Constants.ANGLE_TYPE;
        case PropertyType.PropertyType_Area:
          return Constants.AREA_TYPE;
        case PropertyType.PropertyType_Boolean:
        case PropertyType.PropertyType_Logical:
          return Constants.BOOLEAN_TYPE;
        case PropertyType.PropertyType_Length:
          return Constants.LENGTH_TYPE;
        case PropertyType.PropertyType_Mass:
          return Constants.MASS_TYPE;
        case PropertyType.PropertyType_Volume:
          return Constants.VOLUME_TYPE;
        default:
          return string.Empty;
      }
    }

    /// <summary>
    /// Returns null only for a null property. Only area, length, mass and volume get a unit, and
    /// every other type gets an empty string.
    /// </summary>
    public static string GetPropertyUnits(this IProperty property)
    {
      if (property == null)
      {
        return null;
      }

      switch (property.Type)
      {
        case PropertyType.PropertyType_Area:
          return Constants.AREA_DEFAULT_UNIT;
        case PropertyType.PropertyType_Length:
          return Constants.LENGTH_DEFAULT_UNIT;
        case PropertyType.PropertyType_Mass:
          return Constants.MASS_DEFAULT_UNIT;
        case PropertyType.PropertyType_Volume:
          return Constants.VOLUME_DEFAULT_UNIT;
        default:
          return string.Empty;
      }
    }

    #endregion
  }
}
