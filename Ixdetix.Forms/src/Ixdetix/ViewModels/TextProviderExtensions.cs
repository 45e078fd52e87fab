using MvvmCross.Localization;

namespace Ixdetix.ViewModels
{
    public static class TextProviderExtensions
    {
        /// <summary>
        /// The text of a key with no namespace or type; null when missing.
        /// </summary>
        public static string GetText(this IMvxTextProvider textProvider, string key) => textProvider.GetText(null, null, key);
    }
}
