using System;
using System.Globalization;
using Ixdetix;
using Xamarin.Forms;

namespace RenreRix.UI.Converters
{
    /// <summary>
    /// Shows "N/A" for read-only fields that have no value.
    /// </summary>
    public class EnumToStringReadpnlyFieldsConverter : EnumToStringConverter, IValueConverter
    {
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            //Null readonly fields do converter to NA string if enum
            var b = base.Convert(value, targetType, parameter, culture) as string;
            if (b != null)
            {
                var c = b as string;
                // Empty text or the "none" text both become "N/A".
                if (String.IsNullOrEmpty(c) || c == TextProvider.GetText(null, null, "general_multi_select_none"))
                {
                    b = "N/A";
                }
            }

            return b;
        }
    }
}
