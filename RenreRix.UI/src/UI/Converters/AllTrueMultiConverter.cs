using System;
using System.Globalization;
using System.Linq;
using Xamarin.Forms;

namespace RenreRix.UI.Converters
{
    /// <summary>
    /// Returns true only when every bound value is a bool true.
    /// </summary>
    public class AllTrueMultiConverter : IMultiValueConverter
    {
        /// <summary>
        /// Converter implementation.
        /// </summary>
        /// <param name="values">Values.</param>
        /// <param name="targetType">Target type.</param>
        /// <param name="parameter">Parameter.</param>
        /// <param name="culture">Culture.</param>
        /// <returns>The tru values.</returns>
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // Return false if there are no values passed or if the target type is not bool.
            if (values == null || !targetType.IsAssignableFrom(typeof(bool)))
            {
                // A null array or a non-bool target type gives false.
                return false;
            }

            // Loop through the values to make sure they're all true.
            foreach (var value in values)
            {
                var currentValue = false;

                // If one of the values is not a bool, return false.
                if (value is bool)
                {
                    currentValue = (bool)value;
                }
                else
                {
                    return false;
                }

                // If the current value is false, then return false. Otherwise
                // continue evaluating.
                if (currentValue == false)
                {
                    return false;
                }
            }

            // An empty values array gives true.
            return true;
        }

        /// <summary>
        /// Convert back implementation.
        /// </summary>
        /// <param name="value">Value.</param>
        /// <param name="targetTypes">Target types.</param>
        /// <param name="parameter">Parameter.</param>
        /// <param name="culture">Culture.</param>
        /// <returns>The back.</returns>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            // Make sure the incoming value is a bool.
            if (value is bool && !targetTypes.Any(t => !t.IsAssignableFrom(typeof(bool))))
            {
                // Only true can be pushed back; false or a non-bool value returns null because the
                // single inputs can't be recovered.
                var result = (bool)value;
                if (result)
                {
                    return targetTypes.Select(t => (object)true).ToArray();
                }
            }

            return null;
        }
    }
}
