/*
 * Specializes the multi-selector base for subjects that are selectable UI models, raise
 * property-change events and can be built without arguments.
 */
using Ixdetix.ViewModels;
using RenreRix.UI.UiModels;
using MvvmCross.Logging;
using MvvmCross.Navigation;
using System.ComponentModel;

namespace RenreRix.UI.ViewModels
{
    public abstract class ARenrerixMultiSelectorViewModel<TSubject> : AMultiSelectorViewModel<TSubject>
        where TSubject : ASelectableUIModel, INotifyPropertyChanged, new()
    {
        /// <summary>
        /// Forwards both services unchanged to the base constructor.
        /// </summary>
        protected ARenrerixMultiSelectorViewModel(IMvxLogProvider logProvider, IMvxNavigationService navigationService) : base(logProvider, navigationService)
        {
        }
    }
}
