/*
 * Turns enum values into localized display text for one-way bindings. The IEnumLocalizerService
 * comes from the MvvmCross container on first use and is cached per converter instance. Its text
 * provider also supplies the fixed messages. Derived converters call this Convert and post-process
 * the string it returns.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Globalization;
using Ixdetix;
using RenreRix.Data.Services;
using MvvmCross;
using MvvmCross.Localization;
using Xamarin.Forms;
using Command = Xamarin.Forms.Command;

namespace RenreRix.UI.Converters
{
    public class EnumToStringConverter : IValueConverter
    {

        /// <summary>
        /// This prefix starts the placeholder returned for values that cannot be localized, so they
        /// stand out on screen.
        /// </summary>
        public const string NotFoundPrefix = "<???";

        private IEnumLocalizerService localizer;

        protected IMvxTextProvider TextProvider
        {
            get
            {
                return Localizer.TextProvider;
            }
        }

        protected IEnumLocalizerService Localizer
        {
            get
            {
                if (localizer == null)
                {
                    localizer = Mvx.IoCProvider.GetSingleton<IEnumLocalizerService>();
                }
                return localizer;
            }
        }

        public virtual object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var stringValue = value as string;
            // When a parameter is supplied, a null or empty-string value is treated as no
            // selection and shows the localized 'none' text.
            if ((value == null || string.Empty.Equals(value)) && parameter != null)
            {
                return TextProvider.GetText(null, null, "general_multi_select_none");
            }

            // Any value other than an enum or a non-empty string, such as an int or a null without
            // a parameter, yields '<??? - ???>'.
            if (value == null || (string.IsNullOrEmpty(stringValue) && !(value is Enum)))
            {
                return NotFoundPrefix + " - ???>";
            }

            var ret = Localizer.Localize(value, parameter);

            return ret;
        }

        public virtual object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException("EnumToStringConverter does no support ConvertBack");
        }
    }
}
