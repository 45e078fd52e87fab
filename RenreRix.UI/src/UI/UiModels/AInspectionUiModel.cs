/*
 * Base row model for inspection lists, giving each row a settable background colour.
 */
using MvvmCross.ViewModels;
using Xamarin.Forms;

namespace RenreRix.UI.UiModels
{
    public class AInspectionUiModel : MvxViewModel
    {
        public Color BackgroundColor { get; set; }
    }
}
