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
            var result = InspectionResult.Unknown;
            if (value is Inspection inspection)
            {
                result = inspection.Result;
                // Results of inspections that are not closed are not shown yet.
                if (inspection.State != InspectionState.Closed)
                {
                    result = InspectionResult.Unknown;
                }
            }
            else if (value is Equipment equipment)
            {
                result = equipment.ResultOfLastInspection;
            }
            else if (value is InspectionResult inspResult)
            {
                result = inspResult;
            }

            object img;
            switch (result)
            {
                case InspectionResult.Passed:
                    Application.Current.Resources.TryGetValue("IconStatePassed", out img);
                    break;
                case InspectionResult.Failed:
                    Application.Current.Resources.TryGetValue("IconStateFailed", out img);
                    break;
                case InspectionResult.Unknown:
                default:
                    Application.Current.Resources.TryGetValue("IconStateNotFinishedYet", out img);
                    break;
            }
            // A missing resource, or one that is not a FontImageSource, gives null.
            return img as FontImageSource;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException("InspectionToImageConverter does no support ConvertBack");
        }
    }
}
