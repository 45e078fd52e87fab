/*
 * Localizes protection technique values and puts each comma-separated part on its own line.
 */
using System;
using System.Globalization;
using System.Text;
using Xamarin.Forms;

namespace RenreRix.UI.Converters
{
    public class ProtectionTechniqueToStringConverter : EnumToStringConverter, IValueConverter
    {
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var enumConverted = base.Convert(value, targetType, parameter, culture);

            //Handlings protection scheme comma separated settings.
            if (enumConverted is string val)
            {
                // Only a comma followed by a space is split, so 'A, B' becomes two lines while
                // 'A,B' stays on one.
                val = val.Replace(", ", "\n");
                return val;
            }

            return enumConverted;
        }
    }
}
