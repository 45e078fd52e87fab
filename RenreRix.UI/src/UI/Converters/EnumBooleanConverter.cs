/*
 * Reuses the Ixdetix enum-to-boolean converter under this namespace, adding nothing.
 */
using Ixdetix;
using Xamarin.Forms;

namespace RenreRix.UI.Converters
{
    public class EnumBooleanConverter : Ixdetix.Forms.Converters.EnumBooleanConverter, IValueConverter
    {
    }
}
