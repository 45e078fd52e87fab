/*
 * Lists the projects through the base item list and, after each reload, shows the device's free
 * internal storage in MB. An unauthorized message from anywhere leads to the login for as long as
 * this view model lives, until ViewDestroy disposes the subscription. Create goes through the
 * daily pre-work questions and a create-or-import choice. Delete asks first and then deletes
 * through a unit of work.
 */
using System;
using System.Threading.Tasks;
using Ixdetix.Forms.UiModels;
using Ixdetix.ViewModels;
using Ixdetix.ViewModels.Popups;
using MvvmCross;
using MvvmCross.Commands;
using MvvmCross.Logging;
using MvvmCross.Navigation;
using MvvmCross.Plugin.Messenger;
using RenreRix.Data.Entities;
using RenreRix.Data.Messages;
using RenreRix.Data.Repositories;
using RenreRix.UI.ViewModels.Popups;

namespace RenreRix.UI.ViewModels
{
    /// <summary>
    /// The projects on the phone with the free storage. An unauthorized answer from the server
    /// returns to the sign-in.
    /// </summary>
    public class ProjectsViewModel : ARenrerixItemsViewModel<Project, IProjectRepository, ProjectDetailsViewModel>
    {
        /// <summary>
        /// Created in the constructor rather than ViewAppeared, so it also fires while other pages
        /// are on top.
        /// </summary>
        private readonly MvxSubscriptionToken unauthorizedSubscriptionToken;
        private string storageInformationString;
        private IMvxAsyncCommand navigateToSettingsCommand;

        public ProjectsViewModel(IMvxLogProvider logProvider, IMvxNavigationService navigationService, IMvxMessenger messenger)
            : base(logProvider, navigationService)
        {
            unauthorizedSubscriptionToken = messenger.SubscribeOnMainThread<UnauthorizedMessage>(_ => NavigationService.Navigate<LoginViewModel>());
        }

        public override string Name => nameof(ProjectsViewModel);

        public string StorageInformationString
        {
            get => storageInformationString;
            set => SetProperty(ref storageInformationString, value);
        }

        public IMvxAsyncCommand NavigateToSettingsCommand => navigateToSettingsCommand ??= new MvxAsyncCommand(() => NavigationService.Navigate<SettingsViewModel>());

        public override void ViewDestroy(bool viewFinishing = true)
        {
            unauthorizedSubscriptionToken.Dispose();
            base.ViewDestroy(viewFinishing);
        }

        protected override async Task ReloadAsync()
        {
            await base.ReloadAsync();
            // Divides the byte count twice by 1024. For example, 3,221,225,472 bytes shows as 3072
            // MB.
            var freeMb = (await PlatformInformationService.GetDeviceInformationAsync()).FreeInternalStorage / 1024 / 1024;
            StorageInformationString = $"{TextProvider.GetText("general_storage_info")}: {freeMb} MB";
        }

        /// <summary>
        /// Asks the pre-work questions once a day, then offers to create or import a project and
        /// opens the project made.
        /// </summary>
        protected override async Task TryExecuteCreateCommand()
        {
            // Compares only the date part. If the questions were accepted today they are skipped;
            // otherwise a false result or a cancelled popup stops the creation.
            if (Settings.Instance.LastAcceptedPreWorkQuestionnaireDate.Date != DateTime.Today && !await NavigationService.Navigate<PreWorkQuestionsViewModel, bool>())
            {
                return;
            }
            var result = await NavigationService.Navigate<CreateOrImportSelectorViewModel, CreateOrImportProjectResult>();
            // A dismissed selector returns null, handled like a cancel.
            if (result == null || result.IsCancelled)
            {
                return;
            }
            // Without a project the base creates a new one; an imported project opens straight in
            // its editor.
            await (result.Project == null ? base.TryExecuteCreateCommand() : TryExecuteEditCommand(result.Project));
        }

        protected override async Task ExecuteDeleteCommand(Project entity)
        {
            var answer = await NavigationService.Navigate<QuestionViewModel, QuestionViewModelParam, DialogButtonUiModel>(
                new QuestionViewModelParam { LocalizedQuestion = TextProvider.GetText("project_delete") });
            // A dismissed question counts as no.
            if (answer?.Result ?? false)
            {
                await base.ExecuteDeleteCommand(entity);
            }
        }

        protected override async Task TryExecuteDeleteCommand(Project entity)
        {
            // The unit of work deletes the project's workpacks, equipment and inspections with it.
            using (var unitOfWork = Mvx.IoCProvider.Resolve<IUnitOfWork>())
            {
                await unitOfWork.DeleteAsync(entity);
            }
            // Runs only after DeleteAsync returns, so a failed delete leaves the project listed.
            DeleteFromUi(entity);
            ShowSoftNotificationWithKey("project_delete_completed");
        }
    }
}
