/*
 * Shows six questions whose texts come from keys pre_job_questionnaire_question_1 to _6.
 * AllAccepted ticks or unticks them all at once. Accept refuses while any item is unticked;
 * otherwise it stores today's date and closes with true. ProjectsViewModel compares that date to
 * skip the questions for the rest of the day.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Ixdetix.ViewModels;
using RenreRix.UI.UiModels;
using MvvmCross.Commands;
using MvvmCross.Logging;
using MvvmCross.Navigation;

namespace RenreRix.UI.ViewModels.Popups
{
    /// <summary>
    /// The pre-work questions, asked once a day before a project is started. OK with every item
    /// ticked records today and closes with true; otherwise it tells that all items are compulsory.
    /// </summary>
    public class PreWorkQuestionsViewModel : ViewModelResultBase<bool>
    {
        private bool allAccepted;
        private IMvxAsyncCommand acceptCommand;

        public PreWorkQuestionsViewModel(IMvxLogProvider logProvider, IMvxNavigationService navigationService) : base(logProvider, navigationService)
        {
            // Range(1, 6) yields 1 to 6, giving the six text keys.
            FilteredItems = Enumerable.Range(1, 6).Select(i => new PreWorkQuestionsUiModel { LocalizedQuestion = TextProvider.GetText($"pre_job_questionnaire_question_{i}") }).ToList();
        }

        public IList<PreWorkQuestionsUiModel> FilteredItems { get; }

        public bool AllAccepted
        {
            get => allAccepted;
            set
            {
                // Pushes the value to every item, both ticking and unticking; ticking items one by
                // one does not update this flag.
                SetProperty(ref allAccepted, value);
                foreach (var item in FilteredItems)
                {
                    item.Accepted = value;
                }
            }
        }

        public IMvxAsyncCommand AcceptCommand => acceptCommand ??= new MvxAsyncCommand(ExecuteAcceptCommandAsync);

        private async Task ExecuteAcceptCommandAsync()
        {
            // One unticked item shows the alert and keeps the popup open with no result.
            if (FilteredItems.Any(x => !x.Accepted))
            {
                OnAlert(TextProvider.GetText("projects_pre_work_questionnaire_accept_compulsory_error"));
                return;
            }

            // DateTime.Today has no time part, so any later check on the same day finds this date.
            Settings.Instance.LastAcceptedPreWorkQuestionnaireDate = DateTime.Today;
            await Close(this, true);
        }
    }
}
