/*
 * Popup page for the pre-work questions view model; it shows each alert message the view model
 * raises as a dialog.
 */
using Ixdetix.Forms.Pages.Base;
using RenreRix.UI.ViewModels.Popups;
using System.ComponentModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RenreRix.UI.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    [DesignTimeVisible(false)]
    public partial class PreWorkQuestionsPopupPage : MvxPopupPage<PreWorkQuestionsViewModel>
    {
        public PreWorkQuestionsPopupPage() : base()
        {
            InitializeComponent();
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();

            // Subscribed after the base call, once for each binding context change.
            ViewModel.Alert += (s, message) =>
            {
                // Dialog has an empty title, the event's message and one OK button; its task isn't
                // awaited.
                DisplayAlert("", message, "OK");
            };
        }
    }
}
