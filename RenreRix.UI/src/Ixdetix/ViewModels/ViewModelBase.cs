/*
 * Adds an abstract, typed Prepare step to ViewModelBase, through which navigation hands each
 * subclass its TParam.
 */
using RenreRix.UI;
using MvvmCross.Logging;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;

namespace Ixdetix.ViewModels
{
    public abstract class ViewModelBase<TParam> : ViewModelBase, IMvxViewModel<TParam>
    {
        public ViewModelBase(IMvxLogProvider logProvider, IMvxNavigationService navigationService) : base(logProvider, navigationService)
        {
        }

        public abstract void Prepare(TParam parameter);
    }
}
