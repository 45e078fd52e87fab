using System;
using System.Globalization;
using Xamarin.Forms;

namespace RenreRix.UI.Converters
{
    /// <summary>
    /// The value an equipment row shows: values are the equipment and the displayed column, whose
    /// names are the equipment's property names.
    /// </summary>
    public class EquipmentColumnConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            return values.Length == 2 && values[0] != null && values[1] != null
                ? values[0].GetType().GetProperty(values[1].ToString())?.GetValue(values[0])
                : null;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException("EquipmentColumnConverter does no support ConvertBack");
        }
    }
}
