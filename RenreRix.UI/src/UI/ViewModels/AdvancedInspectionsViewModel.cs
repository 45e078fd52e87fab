/*
 * Shows inspection questions with an "all OK" switch. Turning the switch on starts a confirmation
 * that is not awaited. If the answer is anything but yes, the switch turns back off. Otherwise
 * only the questions still NotSet become Ok, and answered questions keep their result.
 */
using System.Linq;
using System.Threading.Tasks;
using MvvmCross.Logging;
using MvvmCross.Navigation;
using RenreRix.Data.Entities;
using RenreRix.Data.RemoteServices;
using RenreRix.UI.Extensions;
using RenreRix.UI.Services.Interfaces;

namespace RenreRix.UI.ViewModels
{
    /// <summary>
    /// All questions at once under their group headers. Ticking "all OK" sets every unanswered
    /// question to OK once the user agrees.
    /// </summary>
    public class AdvancedInspectionsViewModel : AInspectionViewModelBase
    {
        private bool allSetOk;

        public AdvancedInspectionsViewModel(IMvxLogProvider logProvider, IMvxNavigationService navigationService, ILicenseService licenseService, IProfileRemoteService profileRemoteService)
            : base(logProvider, navigationService, licenseService, profileRemoteService)
        {
        }

        public override string Name => nameof(AdvancedInspectionsViewModel);

        public bool AllSetOk
        {
            get => allSetOk;
            set
            {
                // SetProperty reports a change only when the value differs, so setting true again
                // does not ask a second time, and turning it off never asks.
                if (SetProperty(ref allSetOk, value) && value)
                {
                    // Fire-and-forget because a setter cannot await; the question appears after
                    // the setter returns.
                    _ = SetAllOkAsync();
                }
            }
        }

        private async Task SetAllOkAsync()
        {
            if (!((await NavigationService.AskQuestionAsync("inspections_set_all_ok_query"))?.Result ?? false))
            {
                AllSetOk = false;
                return;
            }
            foreach (var question in QuestionsOnly.Where(x => x.InspectionAnswer.InspectionResult == InspectionResult.NotSet))
            {
                question.InspectionAnswer.InspectionResult = InspectionResult.Ok;
            }
        }
    }
}
