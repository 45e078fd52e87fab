/*
 * Specializes the single-selector base for reference-type subjects that raise property-change
 * events and have a parameterless constructor, passing logging and navigation through unchanged.
 */
using Ixdetix.ViewModels;
using MvvmCross.Logging;
using MvvmCross.Navigation;
using System.ComponentModel;

namespace RenreRix.UI.ViewModels
{
    public abstract class ARenrerixSelectorViewModel<TSubject> : ASelectorViewModel<TSubject>
        where TSubject : class, INotifyPropertyChanged, new()
    {
        protected ARenrerixSelectorViewModel(IMvxLogProvider logProvider, IMvxNavigationService navigationService) : base(logProvider, navigationService)
        {
        }
    }
}
