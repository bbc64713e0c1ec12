namespace Renga5dPlugin.Utils
{
    /// <summary>
    /// Callers box the result into a parameter value; null drops the parameter.
    /// </summary>
    public static class Parameter5dValuesValidator
    {
        public static object ValidateRealValue(this double value)
        {
            if (double.IsNaN(value) || double.IsInfinity(value))
            {
                return null;
            }
            return value;
        }

        public static object ValidateIntegerValue(this int value)
        {
            return value;
        }
    }
}
