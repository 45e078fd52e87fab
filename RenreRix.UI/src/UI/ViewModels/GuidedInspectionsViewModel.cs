using System.Linq;
using System.Threading.Tasks;
using MvvmCross.Commands;
using MvvmCross.Logging;
using MvvmCross.Navigation;
using RenreRix.Data.RemoteServices;
using RenreRix.UI.Services.Interfaces;
using RenreRix.UI.UiModels;

namespace RenreRix.UI.ViewModels
{
    /// <summary>
    /// One question at a time. It starts at the question left open last time, else at the first
    /// unanswered one; after the last question Next closes the inspection, or goes to the first
    /// unanswered question while there is one.
    /// </summary>
    public class GuidedInspectionsViewModel : AInspectionViewModelBase
    {
        private InspectionUiModel currentQuestion;
        private IMvxAsyncCommand nextCommand;

        public GuidedInspectionsViewModel(IMvxLogProvider logProvider, IMvxNavigationService navigationService, ILicenseService licenseService, IProfileRemoteService profileRemoteService)
            : base(logProvider, navigationService, licenseService, profileRemoteService)
        {
        }

        public override string Name => nameof(GuidedInspectionsViewModel);

        public InspectionUiModel CurrentQuestion
        {
            get => currentQuestion;
            set
            {
                SetProperty(ref currentQuestion, value);
                // Kept on the inspection, so reopening it goes on from here.
                if (IsOpen)
                {
                    Entity.AbandonedAnswerId = value?.InspectionAnswer.Id;
                }
            }
        }

        public IMvxAsyncCommand NextCommand => nextCommand ??= new MvxAsyncCommand(ExecuteNextCommandAsync);

        protected override async Task ReloadAsync()
        {
            await base.ReloadAsync();
            CurrentQuestion = QuestionsOnly.FirstOrDefault(x => x.InspectionAnswer.Id == Entity.AbandonedAnswerId) ?? LastUnansweredQuestion ?? QuestionsOnly.FirstOrDefault();
        }

        private Task ExecuteNextCommandAsync()
        {
            var questions = QuestionsOnly.ToList();
            var index = questions.IndexOf(CurrentQuestion);
            if (index + 1 < questions.Count)
            {
                CurrentQuestion = questions[index + 1];
                return Task.CompletedTask;
            }
            // Past the last question while some are unanswered, the first of them comes next.
            CurrentQuestion = LastUnansweredQuestion ?? CurrentQuestion;
            return ExecuteSaveCommandAsync();
        }
    }
}
