// Stand-in for Xamarin.CommunityToolkit's null/empty converters and the xmlns that maps the toolkit namespaces.
using System;
using System.Collections;
using System.Globalization;
using Xamarin.Forms;

[assembly: XmlnsDefinition("http://xamarin.com/schemas/2020/toolkit", "Xamarin.CommunityToolkit.Converters")]
[assembly: XmlnsDefinition("http://xamarin.com/schemas/2020/toolkit", "Xamarin.CommunityToolkit.UI.Views")]

namespace Xamarin.CommunityToolkit.Converters
{
    /// <summary>True for null or a blank string.</summary>
    public class IsNullOrEmptyConverter : IValueConverter
    {
        internal static bool IsNullOrEmpty(object value) => value == null || (value is string text && string.IsNullOrWhiteSpace(text));

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) => IsNullOrEmpty(value);

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotImplementedException();
    }

    public class IsNotNullOrEmptyConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) => !IsNullOrEmptyConverter.IsNullOrEmpty(value);

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotImplementedException();
    }

    /// <summary>True for null or a sequence without items.</summary>
    public class ListIsNullOrEmptyConverter : IValueConverter
    {
        internal static bool IsNullOrEmpty(object value)
        {
            if (value == null)
                return true;
            if (value is IEnumerable list)
                return !list.GetEnumerator().MoveNext();
            throw new ArgumentException("Value is neither null nor IEnumerable", nameof(value));
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) => IsNullOrEmpty(value);

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotImplementedException();
    }

    public class ListIsNotNullOrEmptyConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) => !ListIsNullOrEmptyConverter.IsNullOrEmpty(value);

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotImplementedException();
    }
}
