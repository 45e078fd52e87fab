/*
 * Compiled Xamarin.Forms page that, whenever its binding context changes, subscribes to the view
 * model's Alert event and shows each message in a dialog with one OK button.
 */
using System.ComponentModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using MvvmCross.Forms.Presenters.Attributes;
using RenreRix.UI.ViewModels;

namespace RenreRix.UI.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    [MvxContentPagePresentation( Animated = true)]
    [DesignTimeVisible(false)]
    public partial class InpsectionsPage : RenreRixPage<InspectionsViewModel>
    {
        public InpsectionsPage()
        {
            InitializeComponent();           
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();

            // The title is an empty string, so the dialog shows only the message and the OK
            // button.
            ViewModel.Alert += (s, message) => DisplayAlert("", message, "OK");
        }
    }
}
