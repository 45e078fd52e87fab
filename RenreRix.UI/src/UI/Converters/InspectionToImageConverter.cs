/*
 * Chooses a status icon for an inspection, a piece of equipment or a bare InspectionResult,
 * reading the icon from the application's resource dictionary. Each input is first reduced to an
 * InspectionResult, and that result then picks one of three resource keys. Anything other than Ok
 * or Failed gets the not-finished icon.
 */
using System;
using System.Globalization;
using RenreRix.Data.Entities;
using Xamarin.Forms;

namespace RenreRix.UI.Converters
{
    public class InspectionToImageConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Values of an unknown type show the not-finished icon.
            var result = InspectionResult.NotSet;
            if (value is Inspection inspection)
            {
                // The result is read first and then overridden, so an open inspection with a
                // Failed result still shows the not-finished icon.
                result = inspection.Result;
                // Results of inspections that are not closed are not shown yet.
                if (inspection.State != InspectionState.ClosedLocal)
                {
                    result = InspectionResult.NotSet;
                }
            }
            else if (value is Equipment equipment)
            {
                // Equipment uses its last inspection result as stored, with no state check.
                result = equipment.ResultOfLastInspection;
            }
            else if (value is InspectionResult inspResult)
            {
                result = inspResult;
            }

            object img;
            // TryGetValue always assigns img, and leaves it null when the key is absent.
            switch (result)
            {
                case InspectionResult.Ok:
                    Application.Current.Resources.TryGetValue("IconStatePassed", out img);
                    break;
                case InspectionResult.Failed:
                    Application.Current.Resources.TryGetValue("IconStateFailed", out img);
                    break;
                case InspectionResult.NotSet:
                default:
                    Application.Current.Resources.TryGetValue("IconStateNotFinishedYet", out img);
                    break;
            }
            // A missing resource, or one that is not a FontImageSource, gives null.
            return img as FontImageSource;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Converting back is not supported, so bindings must stay one-way.
            throw new NotImplementedException("InspectionToImageConverter does no support ConvertBack");
        }
    }
}
