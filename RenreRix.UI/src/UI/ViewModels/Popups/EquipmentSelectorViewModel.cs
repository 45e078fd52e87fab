using MvvmCross.Logging;
using MvvmCross.Navigation;
using RenreRix.Data.Entities;

namespace RenreRix.UI.ViewModels.Popups
{
    /// <summary>
    /// Picks one of several equipment found by the same tag; back picks none.
    /// </summary>
    public class EquipmentSelectorViewModel : ARenrerixSelectorViewModel<Equipment>
    {
        public EquipmentSelectorViewModel(IMvxLogProvider logProvider, IMvxNavigationService navigationService) : base(logProvider, navigationService)
        {
        }
    }
}
