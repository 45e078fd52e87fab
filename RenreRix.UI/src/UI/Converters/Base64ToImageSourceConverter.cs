/*
 * Decodes a Base64 string from a one-way binding into a Xamarin.Forms image source.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace RenreRix.UI.Converters
{
    public class Base64ToImageSourceConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A non-string value throws an InvalidCastException here, and null or empty text gives
            // no image.
            string base64 = (string)value;
            
            if (string.IsNullOrEmpty(base64))
            {
                return null;
            }
            // Invalid Base64 throws a FormatException. The bytes are decoded once, and each call
            // of the stream factory wraps them in a fresh MemoryStream.
            var imageBytes = System.Convert.FromBase64String(base64);
            return ImageSource.FromStream(() => new System.IO.MemoryStream(imageBytes));            
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
