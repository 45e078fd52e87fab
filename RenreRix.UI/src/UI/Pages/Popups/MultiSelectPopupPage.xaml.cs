/*
 * Code-behind for a popup page typed to MultiSelectViewModel that shows the view model's alert
 * messages to the user.
 */
using RenreRix.UI.ViewModels.Popups;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RenreRix.UI.Pages.Popups
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MultiSelectPopupPage : Ixdetix.Forms.Pages.Base.MvxPopupPage<MultiSelectViewModel>
    {
        public MultiSelectPopupPage()
        {
            InitializeComponent();
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            // Each Alert the view model raises opens a dialog with an empty title, the message and
            // an OK button.
            ViewModel.Alert += (s, message) => DisplayAlert("",message, "OK");
        }
    }
}
