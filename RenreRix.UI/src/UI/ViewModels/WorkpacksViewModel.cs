/*
 * Lists the workpacks whose ParentId is the id of the project given to Prepare, so Prepare must
 * run before any reload. The full list is kept in cachedEntities, and the current filter text is
 * applied again after each read. Coming back to the page reloads the list. Refresh and delete
 * publish WorkpacksRefreshedMessage through the messenger, and deletion asks for confirmation
 * first, then goes through a unit of work.
 */
using System;
using System.Threading.Tasks;
using Ixdetix.Forms.UiModels;
using Ixdetix.ViewModels;
using Ixdetix.ViewModels.Popups;
using MvvmCross;
using MvvmCross.Logging;
using MvvmCross.Navigation;
using MvvmCross.Plugin.Messenger;
using MvvmCross.ViewModels;
using RenreRix.Data.Entities;
using RenreRix.Data.Messages;
using RenreRix.Data.Repositories;

namespace RenreRix.UI.ViewModels
{
    /// <summary>
    /// The workpacks of one project. Every change (create, edit, delete, refresh) publishes
    /// WorkpacksRefreshedMessage, so the project's summary follows.
    /// </summary>
    public class WorkpacksViewModel : ARenrerixItemsViewModel<Workpack, IWorkpackRepository, WorkpackDetailsViewModel>, IMvxViewModel<Project>
    {
        private readonly IMvxMessenger messenger;
        private Project project;
        /// <summary>
        /// Tells a return to the page apart from its first appearance, which does not reload here.
        /// </summary>
        private bool appeared;

        public WorkpacksViewModel(IMvxLogProvider logProvider, IMvxNavigationService navigationService, IMvxMessenger messenger)
            : base(logProvider, navigationService)
        {
            this.messenger = messenger;
        }

        public override string Name => nameof(WorkpacksViewModel);

        public void Prepare(Project parameter)
        {
            project = parameter;
        }

        /// <summary>
        /// Appearing again, the list is read anew, so workpacks added or deleted on another page
        /// show.
        /// </summary>
        public override void ViewAppearing()
        {
            base.ViewAppearing();
            if (appeared)
            {
                // The reload is not awaited. ReloadAsync catches and alerts its own errors, so
                // nothing is lost by discarding the task.
                _ = ReloadAsync();
            }
            appeared = true;
        }

        /// <summary>
        /// The details page gets the project so that a new workpack takes the project's id as its
        /// ParentId.
        /// </summary>
        protected override EditorViewModelViewModelParam<Workpack> CreateEditorParameter() => new WorkpackViewModelParam { Project = project };

        protected override async Task ExecuteRefreshCommand()
        {
            await base.ExecuteRefreshCommand();
            // The message is published after the base refresh completes, so listeners react to the
            // new state.
            messenger.Publish(new WorkpacksRefreshedMessage(this));
        }

        protected override async Task ReloadAsync()
        {
            try
            {
                IsBusy = true;
                using (var repository = Mvx.IoCProvider.Resolve<IWorkpackRepository>())
                {
                    // Only the workpacks of this project are read, with the configured related
                    // properties included.
                    var freshEntities = await repository.GetAsync(x => x.ParentId == project.Id, includeProperties: IncludeProperties);
                    // The cache is replaced, not merged, so workpacks deleted elsewhere drop out.
                    cachedEntities.Clear();
                    cachedEntities.AddRange(freshEntities);

                    // The current filter text is applied to the fresh cache, so the visible list
                    // keeps the user's search.
                    await ExecuteSearchCommandAsync(FilterText);
                }
            }
            catch (Exception ex)
            {
                Logger.TrackError(ex);
                await ShowAlertWithKey("general_error_list_refresh", true);
            }
            finally
            {
                IsBusy = false;
            }
        }

        protected override async Task ExecuteDeleteCommand(Workpack entity)
        {
            var answer = await NavigationService.Navigate<QuestionViewModel, QuestionViewModelParam, DialogButtonUiModel>(
                new QuestionViewModelParam { LocalizedQuestion = TextProvider.GetText("workpack_delete") });
            // A dismissed dialog gives a null answer, which counts as no. Only a confirmed answer
            // reaches the base deletion.
            if (answer?.Result ?? false)
            {
                await base.ExecuteDeleteCommand(entity);
            }
        }

        protected override async Task TryExecuteDeleteCommand(Workpack entity)
        {
            // The unit of work deletes the workpack's equipment and inspections with it.
            using (var unitOfWork = Mvx.IoCProvider.Resolve<IUnitOfWork>())
            {
                await unitOfWork.DeleteAsync(entity);
            }
            // The list is updated and the message published only after DeleteAsync returns. If it
            // throws, the item stays in the list.
            DeleteFromUi(entity);
            messenger.Publish(new WorkpacksRefreshedMessage(this));
            ShowSoftNotificationWithKey("workpack_delete_completed");
        }
    }
}
