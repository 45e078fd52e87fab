// Stand-in for MvvmCross.Navigation: the overloads the app calls. The implementation lives in
// MvvmCross.Forms.
using System.Threading.Tasks;
using MvvmCross.ViewModels;

namespace MvvmCross.Navigation
{
    public interface IMvxNavigationService
    {
        Task Navigate<TViewModel>() where TViewModel : IMvxViewModel;

        Task Navigate<TViewModel, TParameter>(TParameter param) where TViewModel : IMvxViewModel<TParameter>;

        /// <summary>Completes with the value the view model closes with, or default when its view goes without one.</summary>
        Task<TResult> Navigate<TViewModel, TResult>() where TViewModel : IMvxViewModelResult<TResult>;

        Task<TResult> Navigate<TViewModel, TParameter, TResult>(TParameter param) where TViewModel : IMvxViewModel<TParameter, TResult>;

        /// <summary>Shows the given view model; completes once its view is shown.</summary>
        Task Navigate<TParameter>(IMvxViewModel<TParameter> viewModel, TParameter param);

        /// <summary>False when the view model has no view open (already closed).</summary>
        Task<bool> Close(IMvxViewModel viewModel);

        Task<bool> Close<TResult>(IMvxViewModelResult<TResult> viewModel, TResult result);
    }
}
