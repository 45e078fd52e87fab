/*
 * Turns a due date into an OverdueState for Xamarin.Forms bindings, leaving the classification to
 * GetOverdueState and falling back to Upcoming for any non-date value.
 */
using System;
using System.Globalization;
using RenreRix.Data;
using RenreRix.Data.Entities;
using Xamarin.Forms;

namespace RenreRix.UI.Converters
{
    public class DueDateToStateConverter : IValueConverter
    {

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Only DateTime values are classified.
            if (value is DateTime dateTime)
            {
                // The returned state depends only on GetOverdueState for this date.
                return dateTime.GetOverdueState();
            }

            // Anything else, including null, is shown as Upcoming.
            return OverdueState.Upcoming;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Converting back is not supported, so bindings using this converter must only flow
            // from source to target.
            throw new NotImplementedException("DueDateToStateConverter does no support ConvertBack");
        }
    }
}
