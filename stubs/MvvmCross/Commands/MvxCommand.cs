// Stand-in for MvvmCross.Commands: commands over delegates; an async command's Execute starts the
// work and leaves its task unobserved, as MvvmCross does.
using System;
using System.Threading.Tasks;
using System.Windows.Input;

namespace MvvmCross.Commands
{
    public interface IMvxCommand : ICommand
    {
        void RaiseCanExecuteChanged();
    }

    public interface IMvxCommand<T> : IMvxCommand
    {
        void Execute(T parameter);
        bool CanExecute(T parameter);
    }

    public interface IMvxAsyncCommand : IMvxCommand
    {
        Task ExecuteAsync(object parameter = null);
    }

    public interface IMvxAsyncCommand<T> : IMvxCommand<T>
    {
        Task ExecuteAsync(T parameter);
    }

    public abstract class MvxCommandBase
    {
        public event EventHandler CanExecuteChanged;

        public void RaiseCanExecuteChanged() => CanExecuteChanged?.Invoke(this, EventArgs.Empty);

        protected static T Cast<T>(object parameter) => parameter is T value ? value : default;
    }

    public class MvxCommand : MvxCommandBase, IMvxCommand
    {
        private readonly Action execute;
        private readonly Func<bool> canExecute;

        public MvxCommand(Action execute, Func<bool> canExecute = null)
        {
            this.execute = execute;
            this.canExecute = canExecute;
        }

        public bool CanExecute(object parameter) => canExecute?.Invoke() ?? true;

        public void Execute(object parameter)
        {
            if (CanExecute(parameter))
            {
                execute();
            }
        }
    }

    public class MvxCommand<T> : MvxCommandBase, IMvxCommand<T>
    {
        private readonly Action<T> execute;
        private readonly Func<T, bool> canExecute;

        public MvxCommand(Action<T> execute, Func<T, bool> canExecute = null)
        {
            this.execute = execute;
            this.canExecute = canExecute;
        }

        public bool CanExecute(T parameter) => canExecute?.Invoke(parameter) ?? true;

        public bool CanExecute(object parameter) => CanExecute(Cast<T>(parameter));

        public void Execute(T parameter)
        {
            if (CanExecute(parameter))
            {
                execute(parameter);
            }
        }

        public void Execute(object parameter) => Execute(Cast<T>(parameter));
    }

    public class MvxAsyncCommand : MvxCommandBase, IMvxAsyncCommand
    {
        private readonly Func<Task> execute;
        private readonly Func<bool> canExecute;

        public MvxAsyncCommand(Func<Task> execute, Func<bool> canExecute = null)
        {
            this.execute = execute;
            this.canExecute = canExecute;
        }

        /// <summary>
        /// This stays true while the work runs, unlike MvvmCross, which by default refuses a second
        /// run until the first task ends.
        /// </summary>
        public bool CanExecute(object parameter) => canExecute?.Invoke() ?? true;

        public void Execute(object parameter) => _ = ExecuteAsync(parameter);

        public Task ExecuteAsync(object parameter = null) => CanExecute(parameter) ? execute() : Task.CompletedTask;
    }

    public class MvxAsyncCommand<T> : MvxCommandBase, IMvxAsyncCommand<T>
    {
        private readonly Func<T, Task> execute;
        private readonly Func<T, bool> canExecute;

        public MvxAsyncCommand(Func<T, Task> execute, Func<T, bool> canExecute = null)
        {
            this.execute = execute;
            this.canExecute = canExecute;
        }

        public bool CanExecute(T parameter) => canExecute?.Invoke(parameter) ?? true;

        public bool CanExecute(object parameter) => CanExecute(Cast<T>(parameter));

        public void Execute(T parameter) => _ = ExecuteAsync(parameter);

        public void Execute(object parameter) => Execute(Cast<T>(parameter));

        public Task ExecuteAsync(T parameter) => CanExecute(parameter) ? execute(parameter) : Task.CompletedTask;
    }
}
