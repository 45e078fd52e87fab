using System;
using MvvmCross;
using MvvmCross.Localization;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Ixdetix.Forms
{
    /// <summary>
    /// The text of a key from the app's text provider; the key itself when there is none.
    /// </summary>
    [ContentProperty(nameof(Text))]
    public class TranslateExtension : IMarkupExtension<string>
    {
        public string Text { get; set; }

        public string ProvideValue(IServiceProvider serviceProvider) => Translate(Text);

        object IMarkupExtension.ProvideValue(IServiceProvider serviceProvider) => ProvideValue(serviceProvider);

        internal static string Translate(string key)
        {
            IMvxTextProvider textProvider = null;
            if (key == null || Mvx.IoCProvider == null || !Mvx.IoCProvider.TryResolve(out textProvider))
            {
                return key;
            }
            return textProvider.GetText(null, null, key) ?? key;
        }
    }
}
