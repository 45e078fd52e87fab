using System.Threading.Tasks;
using Ixdetix.ViewModels;
using Ixdetix.ViewModels.Popups;
using MvvmCross.Commands;
using MvvmCross.Logging;
using MvvmCross.Navigation;

namespace RenreRix.UI.ViewModels.Popups
{
    /// <summary>
    /// Shows the progress of a running task and closes itself once the task ends, the timeout
    /// passes or the token is cancelled. Cancel runs the context's cancel action when it allows one.
    /// </summary>
    public class ExportLoadingViewModel : ViewModelBase<LoadingViewModelParameter>
    {
        private IMvxCommand cancelCommand;

        public ExportLoadingViewModel(IMvxLogProvider logProvider, IMvxNavigationService navigationService) : base(logProvider, navigationService)
        {
        }

        public LoadingViewModelParameter Context { get; private set; }

        public IMvxCommand CancelCommand => cancelCommand ??= new MvxCommand(() => Context.Cancel?.Invoke(), () => Context.CanBeCancelled);

        public override void Prepare(LoadingViewModelParameter parameter) => Context = parameter;

        public override void ViewAppeared()
        {
            base.ViewAppeared();
            _ = WaitAndCloseAsync();
        }

        private async Task WaitAndCloseAsync()
        {
            IsBusy = true;
            await Task.WhenAny(Context.RunningTask, Task.Delay(Context.TimeoutInMilliseconds, Context.Token));
            IsBusy = false;
            await NavigationService.Close(this);
        }
    }
}
