/*
 * Popup page for AlertViewModel, which MvvmCross matches to this page through MvxViewFor.
 */
using Ixdetix.Forms.Pages.Base;
using Ixdetix.ViewModels.Popups;
using MvvmCross.ViewModels;
using Xamarin.Forms.Xaml;

namespace Ixdetix.Forms.Pages.Popups
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    [MvxViewFor(typeof(AlertViewModel))]
    public partial class AlertPage : MvxPopupPage<AlertViewModel>
    {
        public AlertPage()
        {
            // Builds the controls declared in the paired XAML file.
            InitializeComponent();
        }
    }
}
