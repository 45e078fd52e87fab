/*
 * Turns enum values into localized text through an MvvmCross text provider.
 */
using MvvmCross.Localization;

namespace RenreRix.Data.Services
{
    public interface IEnumLocalizerService
    {
        IMvxTextProvider TextProvider { get; }
        string Localize(object value, object parameter);
    }
}
