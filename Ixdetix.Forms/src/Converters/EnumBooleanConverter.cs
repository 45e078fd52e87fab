using System;
using System.Globalization;
using Xamarin.Forms;

namespace Ixdetix.Forms.Converters
{
    /// <summary>
    /// For radio buttons: checked when the value is the enum value given as parameter; checking one
    /// sets that value, unchecking changes nothing.
    /// </summary>
    public class EnumBooleanConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) => Equals(value, parameter);

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => value is true ? parameter : Binding.DoNothing;
    }
}
