/*
 * Formats an ILocationEntity's coordinates as localized display text for one-way bindings. The
 * IMvxTextProvider is resolved from the MvvmCross container on first use and cached per instance.
 */
using System;
using System.Globalization;
using Ixdetix;
using RenreRix.Data.Entities;
using MvvmCross;
using MvvmCross.Localization;
using Xamarin.Forms;

namespace RenreRix.UI.Converters
{
    public class LocationToStringConverter : IValueConverter
    {
        IMvxTextProvider textProvider;
        private IMvxTextProvider TextProvider
        {
            get
            {
                if (textProvider == null)
                {
                    textProvider = Mvx.IoCProvider.GetSingleton<IMvxTextProvider>();
                }

                return textProvider;
            }
        }

        public virtual object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is ILocationEntity location)
            {
                // A point with Lat and Lon both zero counts as unset, so exactly 0,0 shows the
                // 'not set' text. Otherwise the format string gets Lat as argument 0 and Lon as
                // argument 1.
                return (location.Lat != 0 || location.Lon != 0) ? String.Format(TextProvider.GetText(null, null, "general_entity_location_format"), location.Lat, location.Lon) : TextProvider.GetText(null, null, "general_entity_location_not_set");
            }

            // Null or any non-location value throws instead of returning a placeholder.
            throw new ArgumentException("Not location aware entity");
        }

        public virtual object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException("LocationToStringConverter does no support ConvertBack");
        }
    }
}
