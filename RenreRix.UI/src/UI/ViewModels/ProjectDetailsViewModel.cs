/*
 * Drives the screen where one project is created or edited and its workpacks and inspection
 * questions are shown. Prepare hands the project to two child view models and subscribes to
 * workpack-refresh messages, and the view lifecycle calls are passed on to both children. Each
 * refresh, and each appearance of the view, reloads an extended project record that supplies the
 * due date. Saving validates, then inserts or updates through a repository; once a new project is
 * inserted, the screen switches to edit mode. Export asks which workpacks and extras to include,
 * then runs on a background task while a cancellable loading screen shows progress messages.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;
using Ixdetix;
using Ixdetix.Data;
using Ixdetix.Forms.UiModels;
using Ixdetix.ViewModels;
using Ixdetix.ViewModels.Popups;
using RenreRix.Data;
using RenreRix.Data.Azure.Entities;
using RenreRix.Data.Entities;
using RenreRix.Data.ExCompliances;
using RenreRix.Data.ImportExport;
using RenreRix.Data.ImportExport.Exceptions;
using RenreRix.Data.ImportExport.Models;
using RenreRix.Data.Messages;
using RenreRix.Data.RemoteServices;
using RenreRix.Data.RemoteServices.Models;
using RenreRix.Data.Repositories;
using RenreRix.UI.Exceptions;
using RenreRix.UI.Services.Interfaces;
using RenreRix.UI.UiModels;
using RenreRix.UI.ViewModels.Popups;
using MvvmCross.Commands;
using MvvmCross.Logging;
using MvvmCross.Navigation;
using MvvmCross.Plugin.Messenger;
using MvvmCross.ViewModels;
using Xamarin.Essentials;
using Xamarin.Essentials.Interfaces;

namespace RenreRix.UI.ViewModels
{
    public class ProjectDetailsViewModel : ARenrerixEditorViewModel<Data.Entities.Project, IProjectRepository>
    {
        private readonly IFileSystem fileSystem;
        private readonly ILicenseService licenseService;
        private readonly IProfileRemoteService profileRemoteService;
        /// <summary>
        /// Keeping the token in a field keeps the WorkpacksRefreshedMessage subscription alive,
        /// because MvvmCross drops a subscription once its token is garbage-collected.
        /// </summary>
        protected MvxSubscriptionToken workpacksRefreshedSubscriptionToken;
        /// <summary>
        /// Set after the first successful insert, so IsEditing stays true for the rest of this
        /// screen's life even though the base value does not change.
        /// </summary>
        private bool isEditing;

        private bool projectSpecificationsExpanded;
        private WorkpacksViewModel workpacksViewModel;
        private InspectionQuestionsViewModel inspectionQuestionsViewModel;

        private MvxAsyncCommand navigateToWorkpacksCommand;
        private MvxAsyncCommand exportProjectCommand;
        private MvxAsyncCommand<bool> expandProjectSpecificationsCommand;
        private ExtendedProject extendedProject = new ExtendedProject();

         public ProjectDetailsViewModel(IMvxLogProvider logProvider, IMvxNavigationService navigationService, IFileSystem fileSystem, ILicenseService licenseService, IProfileRemoteService profileRemoteService)
            : base(logProvider, navigationService)
        {
            // The child view models come from the IoC container here but stay empty until Prepare
            // passes them the project.
            workpacksViewModel = MvvmCross.Mvx.IoCProvider.IoCConstruct<WorkpacksViewModel>();
            inspectionQuestionsViewModel = MvvmCross.Mvx.IoCProvider.IoCConstruct<InspectionQuestionsViewModel>();

            this.fileSystem = fileSystem;
            this.licenseService = licenseService;
            this.profileRemoteService = profileRemoteService;
        }

        public override string Name => nameof(ProjectDetailsViewModel);

        /// <summary>
        /// The pick lists, the child lists and the due-date refresh follow the edited project; a
        /// new project opens with its form shown.
        /// </summary>
        public override void Prepare(EditorViewModelViewModelParam<Data.Entities.Project> parameter)
        {
            base.Prepare(parameter);
            Provider = new ProjectValueSetProvider(Entity);
            WorkpacksViewModel.Prepare(Entity);
            InspectionQuestionsViewModel.Prepare(Entity);
            workpacksRefreshedSubscriptionToken = MvvmCross.Mvx.IoCProvider.Resolve<IMvxMessenger>().Subscribe<WorkpacksRefreshedMessage>(GenerateExtendedProject);
            Title = IsEditing ? string.Format(TextProvider.GetText("project_title_format"), Entity.Name) : TextProvider.GetText("project_create");
            SaveTitle = TextProvider.GetText(IsEditing ? "general_project_save_edit" : "general_project_save_new");
            EntityFormShown = !IsEditing;
        }

        public override async Task Initialize()
        {
            await base.Initialize();
            if (IsEditing)
            {
                // The two child loads run at the same time; a new project skips them, so its child
                // lists are not loaded here.
                await Task.WhenAll(WorkpacksViewModel.Initialize(), InspectionQuestionsViewModel.Initialize());
            }
        }
        public override bool IsEditing => base.IsEditing || isEditing;
        /// <summary>
        /// Falls back to the current UTC time whenever no extended project is loaded.
        /// </summary>
        public override DateTime DueDate => ExtendedProject?.DueDate ?? DateTime.UtcNow;
        
        public bool ProjectSpecificationsExpanded { get => projectSpecificationsExpanded; set => SetProperty(ref projectSpecificationsExpanded, value); }

        public ExtendedProject ExtendedProject { get => extendedProject; set => SetProperty(ref extendedProject, value); }

        public WorkpacksViewModel WorkpacksViewModel { get => workpacksViewModel; set => SetProperty(ref workpacksViewModel, value); }
        public InspectionQuestionsViewModel InspectionQuestionsViewModel { get => inspectionQuestionsViewModel; set => SetProperty(ref inspectionQuestionsViewModel, value); }

        /// <summary>
        /// Each command is created on its first read and reused afterwards.
        /// </summary>
        public IMvxAsyncCommand NavigateToWorkpacksCommand => navigateToWorkpacksCommand ?? (navigateToWorkpacksCommand = new MvxAsyncCommand(ExecuteNavigateToWorkpacksCommand));
        public IMvxAsyncCommand ExportProjectCommand => exportProjectCommand ?? (exportProjectCommand = new MvxAsyncCommand(ExecuteExportProjectCommandAsync));
        public IMvxAsyncCommand<bool> ExpandProjectSpecificationsCommand => expandProjectSpecificationsCommand ?? (expandProjectSpecificationsCommand = new MvxAsyncCommand<bool>(ExecuteExpandProjectSpecificationsCommandAsync));

        protected Task ExecuteExpandProjectSpecificationsCommandAsync(bool expand)
        {
            // Flips the current state, so two calls in a row restore the original value.
            ProjectSpecificationsExpanded = !ProjectSpecificationsExpanded;
            return Task.CompletedTask;
        }

        protected virtual async Task ExecuteNavigateToWorkpacksCommand()
        {
            try
            {
                IsBusy = true;
                await NavigationService.Navigate<WorkpacksViewModel, Data.Entities.Project>(Entity);
            }
            catch (Exception ex)
            {
                Logger.TrackError(ex);
                await ShowAlertWithKey();
            }
            finally
            {
                IsBusy = false;
            }
        }


        protected virtual async Task ExecuteExportProjectCommandAsync()
        {
            try
            {
                // The screen is kept awake for the whole export; the finally block turns this off
                // on every exit path, including the early returns.
                InvokeOnMainThread(() => DeviceDisplay.KeepScreenOn = true);
                IsBusy = true;
                if (!CheckInternet()) return;

                // The licence check starts before the dialogs and is awaited only after the
                // workpack choice, so it overlaps with the user's input.
                var premiumTask = licenseService.CheckLicenseAsync();

                await ShowAlertWithKey("project_share_warning_lockscreen").ConfigureAwait(false);

                var selectedWorkpacks = await AskWorkpacksToExportAsync().ConfigureAwait(false);
                // Null means the workpack selector was dismissed; an empty selection is not null,
                // so the export goes on with no workpacks.
                if (selectedWorkpacks == null) return;
                // The third item of the licence-check result is used as the premium flag, which
                // decides the option text and is passed on in ExportOptions.
                var premium = (await premiumTask).Item3;

                var options = await AskWhatToExportAsync(premium).ConfigureAwait(false);
                if (options == null) return;

                var cancellationTokenSource = new CancellationTokenSource();
                // The timeout is int.MaxValue so the loading screen never ends the export on a
                // timer; its Cancel callback and Token share one source with the background task.
                var param = new LoadingViewModelParameter
                {
                    TimeoutInMilliseconds = int.MaxValue,
                    Token = cancellationTokenSource.Token,
                    Cancel = () => cancellationTokenSource.Cancel(),
                    CanBeCancelled = true
                };

                // Progress text is written to the loading parameter on the main thread, because
                // ExportProjectAsync reports from a thread-pool task.
                var progressReport = new Progress<string>(message => InvokeOnMainThread(() => param.Message = message));
                param.RunningTask = Task.Run(() => ExportProjectAsync(selectedWorkpacks, cancellationTokenSource, options, progressReport));

                await NavigationService.Navigate<ExportLoadingViewModel, LoadingViewModelParameter>(param);
                // Awaited after navigation so that exceptions thrown by the export reach the catch
                // below.
                await param.RunningTask;
            }
            catch (Exception ex)
            {
                Logger.TrackError(ex);
                await ShowAlertWithKey("project_error_pdf_export", true);
            }
            finally
            {
                InvokeOnMainThread(() => DeviceDisplay.KeepScreenOn = false);
                IsBusy = false;
            }
        }


        public override void ViewAppeared()
        {
            base.ViewAppeared();

            // Children are notified after the base on appearing and appeared, but before the base
            // on disappearing and disappeared.
            WorkpacksViewModel?.ViewAppeared();
            InspectionQuestionsViewModel?.ViewAppeared();
        }

        public override void ViewAppearing()
        {
            base.ViewAppearing();

            WorkpacksViewModel?.ViewAppearing();
            InspectionQuestionsViewModel?.ViewAppearing();
            // A null message is passed because the refresh does not read its argument; this
            // reloads the due date each time the view appears.
            GenerateExtendedProject(null);
        }

        public override void ViewDisappeared()
        {
            WorkpacksViewModel?.ViewDisappeared();
            InspectionQuestionsViewModel?.ViewDisappeared();

            base.ViewDisappeared();
        }

        public override void ViewDisappearing()
        {
            WorkpacksViewModel?.ViewDisappearing();
            InspectionQuestionsViewModel?.ViewDisappearing();

            base.ViewDisappearing();
        }

        protected override async Task TryExecuteSaveCommandAsync()
        {
            // Throwing stops the save before any repository call;
            // ValidateShowValidationErrorsAsync has already shown the errors by then.
            if (!await ValidateShowValidationErrorsAsync()) throw new ValidationErrorException();

            using (var repository = MvvmCross.Mvx.IoCProvider.Resolve<IProjectRepository>())
            {
                if (IsEditing)
                {
                    await repository.UpdateAsync(Entity);
                }
                else
                {
                    await repository.InsertAsync(Entity);
                    // From here on, a later save updates the stored project instead of inserting
                    // it again.
                    isEditing = true;
                    // Trailing whitespace goes first, then dashes at either end, so a formatted
                    // text such as "Name - " becomes "Name -" and then "Name ".
                    Title = string.Format(TextProvider.GetText("project_title_format"), Entity.Name)
                                  .TrimEnd()
                                  .Trim('-');
                    SaveTitle = TextProvider.GetText("general_project_save_edit");
                    await RaisePropertyChanged(nameof(IsEditing));
                }
            }

            ShowSoftNotificationWithKey("project_save_completed");
        }

        protected override string DuplicateErrorMessageId => "entity_validation_error_project_id_duplicated";

        /// <summary>
        /// Shows the missing required fields, or else a clash with another stored project of the
        /// same project id.
        /// </summary>
        protected override async Task<bool> ValidateShowValidationErrorsAsync()
        {
            var keys = Entity.GetValidationErrorsLocalizationKeys().ToList();
            using (var repository = MvvmCross.Mvx.IoCProvider.Resolve<IProjectRepository>())
            {
                // The duplicate lookup is only made when there are no missing-field errors;
                // otherwise null is passed and only the field errors are shown.
                return await ShowValidationErrorsAsync(keys, keys.Count == 0 ? await repository.GetMergableEntityAsync(Entity) : null);
            }
        }


        protected override void Entity_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            base.Entity_PropertyChanged(sender, e);
        }

        private async Task<ExportOptions> AskWhatToExportAsync(bool premium)
        {
            var description = TextProvider.GetText("project_share_options_premium_description");
            // Free users see the free-tier text first, followed by a blank line and then the
            // premium text.
            if (!premium)
                description = TextProvider.GetText("project_share_options_free_description") + "\n\n" + description;

            // The ITR option starts selected. Its final state is read from this same item object
            // after the dialog closes, not from the returned list.
            var needItr = new ASelectableUIModel {Description = TextProvider.GetText("project_share_options_itrs"), IsSelected = true};

            var options = new List<ASelectableUIModel>
                          {
                              needItr,
                          };

            var result = await NavigationService.Navigate<MultiSelectViewModel, MultiSelectorParam<ASelectableUIModel>, IEnumerable<ASelectableUIModel>>(new MultiSelectorParam<ASelectableUIModel>() {ShowSearch = false, Title = TextProvider.GetText("project_share_options_title"), Items = options, Message = description});
            // A null result means the dialog was dismissed, and the caller then ends the export.
            if (result == null) return null;

            return new ExportOptions
                   {
                       IsPremiumUser = premium,
                       GenerateItrDocuments = needItr.IsSelected
                   };
        }

        private async Task<IEnumerable<Workpack>> AskWorkpacksToExportAsync()
        {
            using var workpackRepository = MvvmCross.Mvx.IoCProvider.Resolve<IWorkpackRepository>();
            // Only workpacks whose ParentId equals this project's Id are offered. Each one is
            // preselected and labelled with its MergeId.
            var allWorkpacks = (await workpackRepository.GetAsync(x => x.ParentId == Entity.Id));
            var workpacks = allWorkpacks.Select(x => new MultiSelectableUIModel<Workpack> {Data = x, Description = x.MergeId, IsSelected = true}).ToList();

            var result = await NavigationService.Navigate<MultiSelectViewModel, MultiSelectorParam<ASelectableUIModel>, IEnumerable<ASelectableUIModel>>(
                                                                                                                                                         new MultiSelectorParam<ASelectableUIModel>()
                                                                                                                                                         {
                                                                                                                                                             Title = TextProvider.GetText("project_share_workpack_selector_title"),
                                                                                                                                                             Items = workpacks
                                                                                                                                                         });

            // The cast holds because every offered item is a MultiSelectableUIModel<Workpack>; a
            // dismissed dialog gives null, which the caller treats as cancel.
            var selectedWorkpacks = result?.ToList()
                                          .Select(x => ((MultiSelectableUIModel<Workpack>)x).Data);

            return selectedWorkpacks;
        }

        /// <summary>
        /// Async void, because it serves both as the messenger callback and as a fire-and-forget
        /// call from ViewAppearing; the message itself is not used.
        /// </summary>
        private async void GenerateExtendedProject(WorkpacksRefreshedMessage message)
        {
            using (var uow = MvvmCross.Mvx.IoCProvider.Resolve<IUnitOfWork>()) 
            {
                // ExtendedProject is assigned even when the lookup returns null, which makes
                // DueDate fall back to the current time.
                ExtendedProject = await uow.GetExtendedProjectAsync(Entity).ConfigureAwait(false);
            }
            
            if (ExtendedProject == null) 
                return;

            // DueDate is computed from ExtendedProject, so the view has to be told about it
            // separately.
            await RaisePropertyChanged(nameof(DueDate));
        }

        private async Task ExportProjectAsync(IEnumerable<Workpack> workpacks, CancellationTokenSource cancellationTokenSource, ExportOptions options,
                                              Progress<string> progressReport)
        {
            try
            {
                try
                {
                    IsBusy = true;
                    // Checked again because this runs on its own task after the dialogs; losing
                    // the connection in between gives a soft notice instead of an error.
                    if (!CheckInternet())
                    {
                        ShowSoftNotificationWithKey("project_share_requiresinternet");
                        return;
                    }

                    var user = await profileRemoteService.GetProfileAsync()
                                                         .ConfigureAwait(false);

                    using var projectImportExportService = MvvmCross.Mvx.IoCProvider.Resolve<IProjectImportExportService>();
                    var totalProjectMediaSize = await projectImportExportService.CalculateEstimatedZipSizeAsync(Entity, workpacks, options.IsPremiumUser, cancellationTokenSource.Token);
                    // Dividing by 1024 twice turns bytes into megabytes; for example, 3,145,728
                    // bytes become 3. Free storage is converted the same way.
                    var totalProjectMediaSizeMb = totalProjectMediaSize / 1024 / 1024;
                    var freeMb = (await PlatformInformationService.GetDeviceInformationAsync()).FreeInternalStorage / 1024 / 1024;

                    // A dismissed question, or any answer whose Result is false, ends the export
                    // before any file is written.
                    if (!((await NavigationService.Navigate<QuestionViewModel, QuestionViewModelParam, DialogButtonUiModel>(new QuestionViewModelParam {LocalizedQuestion = string.Format(TextProvider.GetText("project_export_info_format"), totalProjectMediaSizeMb, freeMb)}))?.Result ?? false))
                        return;

                    // The cancellation token is passed on, so cancelling from the loading screen
                    // stops both the size estimate and the export.
                    var file = await projectImportExportService.ExportProjectAsync(Entity, workpacks, user, options, progressReport, cancellationTokenSource.Token);

                    // The finished file is handed to the platform share sheet.
                    await Share.RequestAsync(new ShareFileRequest
                                             {
                                                 Title = TextProvider.GetText("project_export"),
                                                 File = new ShareFile(file)
                                             });
                }
                catch (OperationCanceledException)
                {
                    // nothing to do
                }
                catch (ExcelException ex)
                {
                    // The alert uses the row and column carried by the exception.
                    Logger.TrackError(ex);
                    await ShowAlert(string.Format(TextProvider.GetText("error_excel_export"), ex.Row, ex.Col, ex.Message));
                    return;
                }
                catch (Exception ex)
                {
                    Logger.TrackError(ex);
                    // The shared token is cancelled, and this is the same token the loading screen
                    // got through its parameter.
                    cancellationTokenSource.Cancel();

                    await ShowAlertWithKey("project_error_project_export", true);
                    return;
                }
            }
            finally
            {
                // Runs after each of the returns above, so IsBusy is always cleared when the
                // background export ends.
                IsBusy = false;
            }
        }
    }
}
