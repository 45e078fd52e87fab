using System;
using System.Globalization;
using Xamarin.Forms;

namespace Ixdetix.Forms.Converters
{
    /// <summary>
    /// A text key to its text, as TranslateExtension does.
    /// </summary>
    public class TranslateConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) => TranslateExtension.Translate(value as string);

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }
}
