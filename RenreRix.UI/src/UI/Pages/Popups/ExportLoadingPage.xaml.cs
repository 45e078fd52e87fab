/*
 * Popup page typed on ExportLoadingViewModel; its only work is building its layout from compiled
 * XAML.
 */
using Ixdetix.Forms.Pages.Base;

using RenreRix.UI.ViewModels.Popups;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RenreRix.UI.Pages.Popups
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ExportLoadingPage : MvxPopupPage<ExportLoadingViewModel>
    {
        public ExportLoadingPage()
        {
            // Creates the controls declared in the page's XAML; without this call the page shows
            // nothing.
            InitializeComponent();
        }
    }
}
