using MvvmCross.Commands;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;

namespace Ixdetix.ViewModels.Popups
{
    /// <summary>
    /// A plain popup that takes a parameter and closes itself on back.
    /// </summary>
    public abstract class MvxPopupViewModel<TParam> : MvxViewModel, IMvxViewModel<TParam>
    {
        private IMvxAsyncCommand backCommand;

        protected MvxPopupViewModel(IMvxNavigationService navigationService)
        {
            NavigationService = navigationService;
        }

        protected IMvxNavigationService NavigationService { get; }

        public IMvxAsyncCommand BackCommand => backCommand ??= new MvxAsyncCommand(() => NavigationService.Close(this));

        public abstract void Prepare(TParam parameter);
    }
}
