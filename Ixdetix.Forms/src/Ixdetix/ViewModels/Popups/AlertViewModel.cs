/*
 * Shows the AlertModel passed by navigation; Prepare stores it through Model's setter so bound
 * views get a change notification.
 */
using MvvmCross.Commands;
using MvvmCross.Logging;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;

namespace Ixdetix.ViewModels.Popups
{
    /// <summary>
    /// An error message with an OK button that closes it.
    /// </summary>
    public class AlertViewModel : ViewModelBase, IMvxViewModel<AlertModel>
    {
        private AlertModel model;

        public AlertViewModel(IMvxLogProvider logProvider, IMvxNavigationService navigationService) : base(logProvider, navigationService)
        {
        }

        public AlertModel Model
        {
            get => model;
            set => SetProperty(ref model, value);
        }

        /// <summary>
        /// OK is the base back command itself, so it closes the popup as back does, and an override
        /// of the back handling changes both.
        /// </summary>
        public IMvxAsyncCommand OkCommand => BackPressedCommand;

        public void Prepare(AlertModel parameter) => Model = parameter;
    }
}
