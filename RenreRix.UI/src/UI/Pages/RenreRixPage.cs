using Ixdetix.ViewModels;
using RenreRix.UI.Pages;
using MvvmCross.Forms.Views;
using MvvmCross.ViewModels;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace RenreRix.UI.Pages
{
    /// <summary>
    /// Generic base page for MvvmCross Forms views; TViewModel must be a reference type
    /// implementing IMvxViewModel.
    /// </summary>
    public class RenreRixPage<TViewModel> : MvxContentPage<TViewModel> where TViewModel : class, IMvxViewModel
	{
#pragma warning disable RECS0165
        protected override bool OnBackButtonPressed()
        {
            // Back is redirected only when the view model derives from ViewModelBase and the main
            // page's stack holds more than one page, so the root page keeps default behavior.
            if (ViewModel is ViewModelBase viewModel 
                &&  Application.Current.MainPage.Navigation.NavigationStack.Count > 1)
            {
                viewModel.BackPressedCommand?.Execute(null);
                // Returning true marks the press handled even when BackPressedCommand is null, so
                // any navigation then depends on that command.
                return true;
            }

            return base.OnBackButtonPressed();
        }
#pragma warning restore RECS0165

        protected override void OnBindingContextChanged()
		{
			base.OnBindingContextChanged();
		}

        /// <summary>
        /// Derived pages may wire this to a button or override it; it opens a fixed address in the
        /// system-preferred browser.
        /// </summary>
        protected virtual void TutorialButton_Clicked(object sender, System.EventArgs e)
        {
            Browser.OpenAsync("http://manual.example/docs/Manual.pdf", BrowserLaunchMode.SystemPreferred);
        }
    }
}
