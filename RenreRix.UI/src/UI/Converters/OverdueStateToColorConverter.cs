/*
 * Maps an OverdueState to a background Color taken from the application's resources, so that
 * binding a state gives its colour and any other value gives Transparent. Four states have their
 * own resource key. Both the key lookup and the type check fall back to Transparent.
 */
using System;
using System.Globalization;
using RenreRix.Data.Entities;
using Xamarin.Forms;

namespace RenreRix.UI.Converters
{
    public class OverdueStateToColorConverter : IValueConverter
    {
        public virtual object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is OverdueState state)
            {
                // States with no case keep null and end up as Transparent.
                object underlayColorO = null;

                // For example, OverdueInMonth looks up OverdueInMonthColor, and if that resource
                // holds a Color it is returned as is.
                switch (state)
                {
                    case OverdueState.Done:
                        Application.Current.Resources.TryGetValue("OverlayLightBackgroundColor", out underlayColorO);
                        break;
                    case OverdueState.Upcoming:
                        Application.Current.Resources.TryGetValue("OverdueUpcomingColor", out underlayColorO);
                        break;
                    case OverdueState.OverdueInMonth:
                        Application.Current.Resources.TryGetValue("OverdueInMonthColor", out underlayColorO);
                        break;
                    case OverdueState.OverdueMoreThanMonth:
                        Application.Current.Resources.TryGetValue("OverdueMoreThanMonthColor", out underlayColorO);
                        break;
                }

                // A missing resource or a resource that is not a Color gives Transparent.
                if (underlayColorO is Color colorRes)
                {
                    return colorRes;
                }
            }
            return Color.Transparent;
        }

        public virtual object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Converting back is not supported, so bindings must stay one-way from state to
            // colour.
            throw new NotImplementedException("OverdueStateToColorConverter does no support ConvertBack");
        }
    }
}
