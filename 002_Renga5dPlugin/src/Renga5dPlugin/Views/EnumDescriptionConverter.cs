using Gektor.Common.Utils;
using System;
using System.Globalization;
using System.Windows.Data;

namespace Renga5dPlugin.Views
{
    /// <summary>
    /// Shows an enum value by its [Description].
    /// </summary>
    public class EnumDescriptionConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is Enum enumValue ? enumValue.GetDescription() : value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
