// Stand-in for MvvmCross.Base: runs work on the UI thread through the dispatcher the setup installs.
using System;
using System.Threading.Tasks;

namespace MvvmCross.Base
{
    public interface IMvxMainThreadAsyncDispatcher
    {
        Task ExecuteOnMainThreadAsync(Action action);
    }

    public static class MvxMainThreadDispatcher
    {
        /// <summary>Null until the setup runs; work then runs at once on the calling thread.</summary>
        public static IMvxMainThreadAsyncDispatcher Instance { get; set; }

        public static Task ExecuteOnMainThreadAsync(Action action)
        {
            if (Instance == null)
            {
                action();
                return Task.CompletedTask;
            }
            return Instance.ExecuteOnMainThreadAsync(action);
        }
    }
}
