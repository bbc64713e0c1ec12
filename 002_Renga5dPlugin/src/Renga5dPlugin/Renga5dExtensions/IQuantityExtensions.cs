/*
 * Converts a Renga quantity into a 5d Parameter, choosing everything by the quantity's type. The
 * value is converted to one fixed unit (metres, square metres, cubic metres, tonnes or a plain
 * count) and passed through Parameter5dValuesValidator. The type label and the unit label are
 * taken from Constants. ToParameter5d combines the three switch methods into one Parameter. Of the
 * five handled types, only count gets a type label but no unit label.
 */
using Gektor.Common5d.Norms;
using Renga;
using Renga5dPlugin.Utils;

namespace Renga5dPlugin.Renga5dExtensions
{
    public static class IQuantityExtensions
    {
        public static Parameter ToParameter5d(this IQuantity quantity, string quantityName)
        {
            // A null quantity, or one without a value, yields no Parameter at all rather than one
            // with empty fields.
            if (quantity == null || !quantity.HasValue()) return null;

            // Value is the validated object's ToString, or null when the type is unsupported. For
            // example, a quantity type outside the five handled ones gives Value null, Unit "" and
            // Type "".
            return new Parameter
            {
                Name = quantityName,
                Value = GetQuantityValue(quantity)?.ToString(),
                Unit = GetQuantityUnits(quantity),
                Type = GetParameter5dType(quantity)
            };
        }

        public static object GetQuantityValue(this IQuantity quantity)
        {
            if (quantity == null || !quantity.HasValue()) return null;

            // Every supported type is read in one fixed unit before validation, so a 1500 mm
            // length is passed on as 1.5.
            switch (quantity.Type)
            {
                case QuantityType.QuantityType_Count:
                    // Counts go through the integer validator; all measured types go through the
                    // real-number validator.
                    return Parameter5dValuesValidator.ValidateIntegerValue(quantity.AsCount());
                case QuantityType.QuantityType_Length:
                    // Метры
                    return Parameter5dValuesValidator.ValidateRealValue(quantity.AsLength(LengthUnit.LengthUnit_Meters));
                case QuantityType.QuantityType_Area:
                    // Метры
                    return Parameter5dValuesValidator.ValidateRealValue(quantity.AsArea(AreaUnit.AreaUnit_Meters2));
                case QuantityType.QuantityType_Volume:
                    // Метры
                    return Parameter5dValuesValidator.ValidateRealValue(quantity.AsVolume(VolumeUnit.VolumeUnit_Meters3));
                case QuantityType.QuantityType_Mass:
                    // Тонны
                    return Parameter5dValuesValidator.ValidateRealValue(quantity.AsMass(MassUnit.MassUnit_Tons));
                // Other quantity types yield null, which ToParameter5d turns into a null Value
                // through the null-conditional call.
                default:
                    return null;
            }
        }

        public static string GetParameter5dType(this IQuantity quantity)
        {
            // Unlike GetQuantityValue, this method does not check HasValue, so a typed quantity
            // without a value still gets a type label.
            if (quantity == null) return null;

            switch (quantity.Type)
            {
                case QuantityType.QuantityType_Length:
                    return Constants.LENGTH_TYPE;
                case QuantityType.QuantityType_Area:
                    return Constants.AREA_TYPE;
                case QuantityType.QuantityType_Volume:
                    return Constants.VOLUME_TYPE;
                case QuantityType.QuantityType_Mass:
                    return Constants.MASS_TYPE;
                case QuantityType.QuantityType_Count:
                    return Constants.NUMBER_TYPE;
                default:
                    // Unsupported types give an empty string rather than null, so null comes back
                    // only for a null quantity.
                    return string.Empty;
            }
        }

        public static string GetQuantityUnits(this IQuantity quantity)
        {
            if (quantity == null) return null;

            // Count has no case here, so a count parameter gets an empty unit string while its
            // type is NUMBER_TYPE.
            switch (quantity.Type)
            {
                case QuantityType.QuantityType_Length:
                    return Constants.LENGTH_DEFAULT_UNIT;
                case QuantityType.QuantityType_Area:
                    return Constants.AREA_DEFAULT_UNIT;
                case QuantityType.QuantityType_Volume:
                    return Constants.VOLUME_DEFAULT_UNIT;
                case QuantityType.QuantityType_Mass:
                    return Constants.MASS_DEFAULT_UNIT;
                default:
                    return string.Empty;
            }
        }
    }
}
