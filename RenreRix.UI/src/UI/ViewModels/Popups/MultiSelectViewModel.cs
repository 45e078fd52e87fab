using Ixdetix.ViewModels;
using RenreRix.UI.UiModels;
using MvvmCross.Logging;
using MvvmCross.Navigation;

namespace RenreRix.UI.ViewModels.Popups
{
    /// <summary>
    /// Ticks any number of the given items; OK hands back the ticked ones, Cancel null.
    /// </summary>
    public class MultiSelectViewModel : ARenrerixMultiSelectorViewModel<ASelectableUIModel>
    {
        public MultiSelectViewModel(IMvxLogProvider logProvider, IMvxNavigationService navigationService) : base(logProvider, navigationService)
        {
        }

        public override void Prepare(MultiSelectorParam<ASelectableUIModel> parameter)
        {
            base.Prepare(parameter);
            filteredEntities.AddRange(cachedEntities);
        }
    }
}
