/*
 * Lists the inspection questions that belong to one parent entity, which MvvmCross hands in
 * through Prepare before Initialize runs. ReloadAsync queries the repository for every question
 * whose ParentId matches that parent and fills both the cached and the filtered lists with the
 * same rows. Deleting first asks for confirmation in a question dialog, then removes the row from
 * the database and the list. The editor parameter carries the same parent along to the details
 * screen.
 */
namespace RenreRix.UI.ViewModels
{
    using Ixdetix;
    using Ixdetix.Forms.UiModels;
    using Ixdetix.ViewModels;
    using Ixdetix.ViewModels.Popups;
    using RenreRix.Data.Entities;
    using RenreRix.Data.Repositories;
    using MvvmCross;
    using MvvmCross.Logging;
    using MvvmCross.Navigation;
    using MvvmCross.ViewModels;
    using System.Linq.Expressions;
    using System.Threading.Tasks;

    public class InspectionQuestionsViewModel : ARenrerixItemsViewModel<InspectionQuestion, IInspectionQuestionRepository, InspectionQuestionDetailsViewModel>, IMvxViewModel<BaseEntity>, IMvxViewModel
    {
        #region Members

        /// <summary>
        /// Written directly by Prepare, or through ParentEntity with change notification.
        /// ReloadAsync reads its Id, so it must be set before any reload.
        /// </summary>
        protected BaseEntity parentEntity;

        #endregion Members

        #region Constructors

        public InspectionQuestionsViewModel(IMvxLogProvider logProvider, IMvxNavigationService navigationService)
                    : base(logProvider, navigationService)
        {
        }

        #endregion Constructors

        #region Properties
        /// <summary>
        /// A page size of int.MaxValue lets a single page hold every question of the parent.
        /// </summary>
        protected override int PageSize { get { return int.MaxValue; } }
        public override string Name => nameof(InspectionQuestionsViewModel);

        public BaseEntity ParentEntity
        {
            get { return parentEntity; }
            set { SetProperty(ref parentEntity, value); }
        }


        #endregion Properties

        /// <summary>
        /// Assigns the field rather than the property, so no property-changed event is raised while
        /// the view model is still being prepared.
        /// </summary>
        public void Prepare(BaseEntity parentEntity)
        {
            this.parentEntity = parentEntity;
        }

        #region Lifecycle

        public override async Task Initialize()
        {
            await base.Initialize();
        }

        #endregion Lifecycle

        #region Commands

        protected override async Task ExecuteDeleteCommand(InspectionQuestion entity)
        {
            // Only one list operation runs at a time, so a delete requested while another
            // operation is in progress is ignored.
            if (state != ItemsViewModelState.Idle)
            {
                return;
            }

            try
            {
                IsBusy = true;
                state = ItemsViewModelState.Deleting;

                QuestionViewModelParam question = new QuestionViewModelParam()
                {
                    LocalizedQuestion = TextProvider.GetText(null, null, "inspection_question_delete"),
                };

                // A dismissed dialog yields a null result, which counts as a refusal. The early
                // return still passes through finally, so the state goes back to Idle.
                var isAccepted = (await NavigationService.Navigate<QuestionViewModel, QuestionViewModelParam, DialogButtonUiModel>(question))?.Result ?? false;

                if (!isAccepted)
                {
                    return;
                }

                await TryExecuteDeleteCommand(entity);

                ShowSoftNotificationWithKey("inspection_question_delete_completed");
            }
            catch (System.Exception ex)
            {
                // Failures from either the dialog or the deletion are logged and shown as a
                // generic delete error.
                Logger.TrackError(ex);
                await ShowAlertWithKey("general_error_delete", true);
            }
            finally
            {
                // Resetting in finally matters: if the state stayed Deleting after a refusal or an
                // error, every later delete would be skipped by the guard above.
                state = ItemsViewModelState.Idle;
                IsBusy = false;
            }
        }

        protected override async Task TryExecuteDeleteCommand(InspectionQuestion entity)
        {
            // Each call resolves its own repository, and the using block disposes it once the
            // delete finishes.
            using (var repository = Mvx.IoCProvider.Resolve<IInspectionQuestionRepository>())
            {
                await repository.DeleteAsync(entity).ConfigureAwait(false);
            }

            // The row leaves the list only after the database delete succeeded; if the delete
            // throws, the row stays visible.
            DeleteFromUi(entity);
        }

        protected override EditorViewModelViewModelParam<InspectionQuestion> CreateEditorParameter()
        {
            // The parent is passed so the details editor knows which entity a question belongs to.
            return new InspectionQuestionDetailsViewModelViewModelParam<InspectionQuestion>() { ParentEntity = this.parentEntity };
        }


        #endregion Commands

        protected override async Task ReloadAsync()
        {
            try
            {
                IsBusy = true;

                using (var inspectionQuestionRepository = Mvx.IoCProvider.Resolve<IInspectionQuestionRepository>())
                {
                    // Only children of the current parent are loaded, with the base class's
                    // IncludeProperties.
                    var freshEntities = await inspectionQuestionRepository.GetAsync(x => x.ParentId == parentEntity.Id, includeProperties: IncludeProperties);
                    // Replacing the cache rather than appending avoids duplicate rows on repeated
                    // reloads.
                    cachedEntities.Clear();
                    cachedEntities.AddRange(freshEntities);

                    // The filtered list starts as an unfiltered copy of the cache.
                    filteredEntities.Clear();
                    filteredEntities.AddRange(cachedEntities);
                }
            }
            catch (System.Exception ex)
            {
                Logger.TrackError(ex);
                await ShowAlertWithKey("general_error_list_refresh", true);
            }
            finally
            {
                IsBusy = false;
            }

        }

    }


}
