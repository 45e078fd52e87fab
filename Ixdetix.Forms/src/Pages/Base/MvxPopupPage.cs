/*
 * Presents a popup page whose view model is simply its BindingContext, and passes the page's
 * lifecycle and back-button events on to that view model.
 */
using Ixdetix.ViewModels;
using MvvmCross.Forms.Presenters.Attributes;
using MvvmCross.ViewModels;
using Rg.Plugins.Popup.Pages;

namespace Ixdetix.Forms.Pages.Base
{
    /// <summary>
    /// A popup bound to its view model, shown above the pages. Back runs the view model's back
    /// command; a popup whose view model has none just closes.
    /// </summary>
    [MvxModalPresentation]
    public class MvxPopupPage : PopupPage
    {
        /// <summary>
        /// DataContext and ViewModel share BindingContext, so setting one replaces the other;
        /// ViewModel reads null when the context is not an IMvxViewModel.
        /// </summary>
        public object DataContext
        {
            get => BindingContext;
            set => BindingContext = value;
        }

        public IMvxViewModel ViewModel
        {
            get => BindingContext as IMvxViewModel;
            set => BindingContext = value;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Both appearing calls run together, after the base handling.
            ViewModel?.ViewAppearing();
            ViewModel?.ViewAppeared();
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            ViewModel?.ViewDisappearing();
            ViewModel?.ViewDisappeared();
        }

        protected override bool OnBackButtonPressed()
        {
            // Returning true marks the press handled, leaving closing to the command (by default
            // NavigationService.Close).
            if (ViewModel is ViewModelBase viewModel)
            {
                viewModel.BackPressedCommand.Execute(null);
                return true;
            }
            return false;
        }
    }

    public class MvxPopupPage<TViewModel> : MvxPopupPage where TViewModel : class, IMvxViewModel
    {
        /// <summary>
        /// This typed property hides the base one but shares BindingContext; a context of another
        /// type reads as null here.
        /// </summary>
        public new TViewModel ViewModel
        {
            get => BindingContext as TViewModel;
            set => BindingContext = value;
        }
    }
}
