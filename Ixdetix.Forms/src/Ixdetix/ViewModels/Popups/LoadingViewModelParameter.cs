using System;
using System.Threading;
using System.Threading.Tasks;
using MvvmCross.ViewModels;

namespace Ixdetix.ViewModels.Popups
{
    /// <summary>
    /// What a loading popup waits for: the running task, up to the timeout or until the token is
    /// cancelled; Message is the progress shown meanwhile.
    /// </summary>
    public class LoadingViewModelParameter : MvxNotifyPropertyChanged
    {
        private string message;

        public Task RunningTask { get; set; }

        public int TimeoutInMilliseconds { get; set; }

        public CancellationToken Token { get; set; }

        public Action Cancel { get; set; }

        public bool CanBeCancelled { get; set; }

        public string Message
        {
            get => message;
            set => SetProperty(ref message, value);
        }
    }
}
