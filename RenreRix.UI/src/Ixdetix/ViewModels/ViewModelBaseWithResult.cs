using System.Threading.Tasks;
using MvvmCross.Logging;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;

namespace Ixdetix.ViewModels
{
    /// <summary>
    /// Screen base that receives a typed parameter and hands a result back.
    /// </summary>
    public abstract class ViewModelBase<TParam, TResult> : ViewModelBase<TParam>, IMvxViewModel<TParam, TResult>
    {
        protected ViewModelBase(IMvxLogProvider logProvider, IMvxNavigationService navigationService) : base(logProvider, navigationService)
        {
        }

        public TaskCompletionSource<object> CloseCompletionSource { get; set; }
    }
}
