/*
 * Page that shows each alert message raised by its view model in a dialog with an OK button.
 */
using RenreRix.UI.ViewModels;
using System.ComponentModel;
using Xamarin.CommunityToolkit.UI.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RenreRix.UI.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    [DesignTimeVisible(false)]
    public partial class SettingsAboutPage : RenreRixPage<SettingsAboutViewModel>
    {
        public SettingsAboutPage ()
        {
			InitializeComponent ();
		}

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();

            // Each binding-context change attaches this handler, after the base call, forwarding
            // the event's message text.
            this.ViewModel.Alert += (s, message) =>
            {
                // The dialog has an empty title and its task is not awaited.
                this.DisplayAlert("", message, "OK");
            };
        }
    }
}
