/*
 * Shows enum text for read-only fields, replacing empty text or the localized 'none' text with
 * N/A.
 */
using System;
using System.Globalization;
using Ixdetix;
using Xamarin.Forms;

namespace RenreRix.UI.Converters
{
    public class EnumToStringReadpnlyFieldsConverter : EnumToStringConverter, IValueConverter
    {
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            //Null readonly fields do converter to NA string if enum
            var text = base.Convert(value, targetType, parameter, culture) as string;
            // A non-string result from the base converter becomes null through the as-cast and is
            // returned as null.
            if (text != null)
            {
                if (String.IsNullOrEmpty(text) || text == TextProvider.GetText(null, null, "general_multi_select_none"))
                {
                    text = "N/A";
                }
            }

            return text;
        }
    }
}
