/*
 * Converts a Renga parameter into a 5D Parameter. The value is read according to the parameter's
 * storage ValueType, while the unit and 5D type are chosen from its Definition's ParameterType. A
 * length stored as a double therefore takes its value from the double branch and its unit and type
 * from the Length branches. For example, a length parameter holding 3000.0 yields a value from
 * ValidateRealValue(3000.0) in text form, unit "мм", and type LENGTH_TYPE.
 */
using Gektor.Common5d.Norms;

using Renga5dPlugin.Utils;

namespace Renga5dPlugin.Renga5dExtensions
{
  using Renga;

  public static class IParameterExtensions
  {
    #region Methods

    public static Parameter ToParameter5d(this IParameter parameter)
    {
      // A parameter without a value produces null, and ToParameters5d-style callers then skip it.
      if (!parameter.HasValue())
      {
        return null;
      }

      var parameter5d = new Parameter
      {
        Name = parameter.Definition.Name,
        Value = parameter.GetParameterValue()?.ToString(), // Всегда сохраняем значение в Value (для обратной совместимости)
        Unit = parameter.GetParameterUnits(),
        Type = parameter.GetParameter5dType(), // В определенных случаях уже Value не храним в таком типе (Материалы, слои конструкция)
      };

      return parameter5d;
    }

    #endregion

    #region Common

    /// <summary>
    /// Returns null when the definition is missing or there is no value. Doubles and integers go
    /// through the Validate helpers before being returned. Any other value type also gives null, so
    /// ToParameter5d then stores a null Value.
    /// </summary>
    public static object GetParameterValue(this IParameter parameter)
    {
      if (parameter?.Definition == null || !parameter.HasValue())
      {
        return null;
      }

      switch (parameter.ValueType)
      {
        case ParameterValueType.ParameterValueType_Double:
          return parameter.GetDoubleValue().ValidateRealValue();
        case ParameterValueType.ParameterValueType_String:
          return parameter.GetStringValue();
        case ParameterValueType.ParameterValueType_Int:
          return parameter.GetIntValue().ValidateIntegerValue();
        case ParameterValueType.ParameterValueType_Bool:
          return parameter.GetBoolValue();
        default:
          return null;
      }
    }

    /// <summary>
    /// Only measure types get a unit. Every other type gets an empty string, and null comes back
    /// only when the definition is missing.
    /// </summary>
    public static string GetParameterUnits(this IParameter parameter)
    {
      if (parameter?.Definition == null)
      {
        return null;
      }

      switch (parameter.Definition.ParameterType)
      {
        case ParameterType.ParameterType_Length:
          return "мм";
        case ParameterType.ParameterType_Angle:
          return "градус";
        case ParameterType.ParameterType_Area:
          return Constants.AREA_DEFAULT_UNIT;
        case ParameterType.ParameterType_Volume:
          return Constants.VOLUME_DEFAULT_UNIT;
        case ParameterType.ParameterType_Mass:
          return "кг";
        default:
          return string.Empty;
      }
    }

    /// <summary>
    /// Integer ids are reported as numbers, the same as plain ints and doubles. An unlisted type
    /// gives an empty string rather than null.
    /// </summary>
    public static string GetParameter5dType(this IParameter parameter)
    {
      if (parameter?.Definition == null)
      {
        return null;
      }

      switch (parameter.Definition.ParameterType)
      {
        case ParameterType.ParameterType_Bool:
          return Constants.BOOLEAN_TYPE;
        case ParameterType.ParameterType_Int:
        case ParameterType.ParameterType_Double:
        case ParameterType.ParameterType_IntID:
          return Constants.NUMBER_TYPE;
        case ParameterType.ParameterType_String:
          return Constants.TEXT_TYPE;
        case ParameterType.ParameterType_Length:
          return Constants.LENGTH_TYPE;
        case ParameterType.ParameterType_Angle:
          return Constants.ANGLE_TYPE;
        case ParameterType.ParameterType_Area:
          return Constants.AREA_TYPE;
        case ParameterType.ParameterType_Volume:
          return Constants.VOLUME_TYPE;
        case ParameterType.ParameterType_Mass:
          return Constants.MASS_TYPE;
        default:
          return string.Empty;
      }
    }

    #endregion
  }
}
