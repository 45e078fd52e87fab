using MvvmCross.Logging;
using MvvmCross.Navigation;

namespace RenreRix.UI.ViewModels.Popups
{
    /// <summary>
    /// The loading popup of an import: the same waiting as the export's, shown without a cancel button.
    /// </summary>
    public class ImportLoadingViewModel : ExportLoadingViewModel
    {
        public ImportLoadingViewModel(IMvxLogProvider logProvider, IMvxNavigationService navigationService) : base(logProvider, navigationService)
        {
        }
    }
}
