/*
 * Adapts the overdue-state color converter to Brush properties by wrapping its Color result in a
 * SolidColorBrush.
 */
using System;
using System.Globalization;
using System.Text;
using Xamarin.Forms;

namespace RenreRix.UI.Converters
{
    public class OverdueStateToBrushConverter : OverdueStateToColorConverter
    {
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var ret = base.Convert(value, targetType, parameter, culture);
            // Any non-Color result from the base converter, including null, falls back to a
            // transparent brush, so nothing is painted.
            if (ret is Color color)
            {
                return new SolidColorBrush(color);
            }
            return Brush.Transparent;
        }

        public override object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException("OverdueStateToBrushConverter does no support ConvertBack");
        }
    }
}
