// Replacement of the maker's Gektor.Common library: enum labels.
using System;
using System.ComponentModel;
using System.Reflection;

namespace Gektor.Common.Utils
{
    public static class EnumExtension
    {
        /// <summary>
        /// The value's [Description], else its name.
        /// </summary>
        public static string GetDescription(this Enum value)
        {
            var name = value.ToString();
            var attribute = value.GetType().GetField(name)?.GetCustomAttribute<DescriptionAttribute>();
            return attribute?.Description ?? name;
        }
    }
}
