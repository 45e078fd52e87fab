/*
 * Lets the user create a new project, export an Excel template, or import a project from a zip or
 * Excel file, and then closes with a CreateOrImportProjectResult. SelectCommand routes each choice
 * to ExecuteSelectCommandAsync, which picks a branch by selector type. Export builds the template
 * and opens the share sheet from a task shown behind a loading screen. Import checks storage
 * permission, shows an import loading screen and waits on a TaskCompletionSource that
 * InternalImportAsync completes from a background task. Each path sets IsBusy and clears it in a
 * finally block, and cancellation is reported through IsCancelled rather than as an error.
 */
namespace RenreRix.UI.ViewModels
{
    using System;
    using System.Threading;
    using System.Threading.Tasks;
    using Ixdetix;
    using Ixdetix.Forms.UiModels;
    using Ixdetix.ViewModels;
    using Ixdetix.ViewModels.Popups;
    using RenreRix.Data.Entities;
    using RenreRix.Data.ImportExport;
    using RenreRix.Data.ImportExport.Exceptions;
    using RenreRix.UI.ViewModels.Popups;
    using MvvmCross;
    using MvvmCross.Commands;
    using MvvmCross.Logging;
    using MvvmCross.Navigation;
    using MvvmCross.ViewModels;
    using Xamarin.Essentials;

    /// <summary>
    /// The result carries the imported Project and an IsCancelled flag; a null Project with
    /// IsCancelled false is how a create request is reported.
    /// </summary>
    public class CreateOrImportSelectorViewModel : ViewModelResultBase<CreateOrImportProjectResult>
    {
        #region Fields

        private IMvxAsyncCommand<ProjectSelectorType> selectCommand;

        #endregion Fields

        #region Constructors

        public CreateOrImportSelectorViewModel(IMvxLogProvider logProvider, IMvxNavigationService navigationService) : base(logProvider, navigationService)
        {
        }

        #endregion Constructors

        #region Properties

        public override string Name => nameof(CreateOrImportSelectorViewModel);

        /// <summary>
        /// The command is built on first access and the same instance is returned afterwards.
        /// </summary>
        public IMvxAsyncCommand<ProjectSelectorType> SelectCommand => selectCommand ??= new MvxAsyncCommand<ProjectSelectorType>(ExecuteSelectCommandAsync);

        #endregion Properties

        #region Methods

        /// <summary>
        /// Back closes with IsCancelled true, so the caller does not confuse it with a create
        /// request.
        /// </summary>
        protected override Task ExecuteBackPressedCommandAsync() => this.Close(this, new CreateOrImportProjectResult() { IsCancelled = true });

        private async Task ExecuteSelectCommandAsync(ProjectSelectorType arg)
        {
            // These defaults stand for "create new"; the branches below overwrite them where
            // needed.
            var result = new CreateOrImportProjectResult() { Project = null, IsCancelled = false };

            try
            {
                IsBusy = true;

                switch (arg)
                {
                    case ProjectSelectorType.Create:
                        result.Project = null;
                        result.IsCancelled = false;
                        break;

                    case ProjectSelectorType.ExportExcelTemplate:
                        await ExecuteExportExcelTemplateCommandAsync().ConfigureAwait(false);
                        // Exporting produces no project, so the result is marked cancelled to keep
                        // the caller from starting a create.
                        result.IsCancelled = true;
                        break;

                    default:
                        var project = await ImportAsync(arg).ConfigureAwait(false);
                        result.Project = project;
                        // ImportAsync returns null after a refused permission or a handled error,
                        // and that becomes a cancel here.
                        result.IsCancelled = project == null;
                        break;
                }
            }
            catch (OperationCanceledException)
            {
                // Reached when the file picker is dismissed: the TrySetCanceled in
                // InternalImportAsync makes the awaited task throw a TaskCanceledException, which
                // ImportAsync rethrows.
                result.IsCancelled = true;
            }
            catch (Exception e)
            {
                Logger.TrackError(e);
                await ShowAlertWithKey(null, true).ConfigureAwait(false);
            }
            finally
            {
                IsBusy = false;
            }

            // Every exception is caught above, so Close runs on every path with whatever state the
            // result holds.
            await this.Close(this, result).ConfigureAwait(false);
        }

        public virtual async Task ExecuteExportExcelTemplateCommandAsync()
        {
            // Cancelled in the catch below, so the token given to the loading view is signalled
            // when creating or sharing the template fails.
            var cancellationTokenSource = new CancellationTokenSource();

            await NavigationService.Navigate<ExportLoadingViewModel, LoadingViewModelParameter>(new LoadingViewModelParameter()
            {
                RunningTask = Task.Run(async () =>
                {
                    // The service is disposed when the lambda ends, after the share request has
                    // completed.
                    using var projectImportExportService = Mvx.IoCProvider.Resolve<IProjectImportExportService>();

                    try
                    {
                        IsBusy = true;

                        var file = await projectImportExportService.CreateExcelTemplateAsync();

                        var request = new ShareFileRequest();
                        request.Title = TextProvider.GetText(null, null, "settings_export_excel_title");
                        request.File = new ShareFile(file);
                        await Share.RequestAsync(request);
                    }
                    catch (Exception e)
                    {
                        Logger.TrackError(e);

                        cancellationTokenSource.Cancel();

                        await ShowAlertWithKey("settings_error_excel_template", true);
                    }
                    finally
                    {
                        IsBusy = false;
                    }
                }),
                TimeoutInMilliseconds = 2 * 60 * 1000,
                Token = cancellationTokenSource.Token
            });
        }

        protected virtual async Task<Project> ImportAsync(ProjectSelectorType projectSelectorType)
        {
            // Built before the try so that the success path and both error catches close this same
            // instance.
            var importViewModel = Mvx.IoCProvider.IoCConstruct<ImportLoadingViewModel>();

            try
            {
                IsBusy = true;

                // When storage read is not granted, the user is asked whether to open the app
                // settings, and the method returns null either way.
                var storageReadStatus = await Permissions.RequestAsync<Permissions.StorageRead>();
                if (storageReadStatus != PermissionStatus.Granted)
                {
                    var result = await NavigationService.Navigate<QuestionViewModel, QuestionViewModelParam, DialogButtonUiModel>(new QuestionViewModelParam()
                    {
                        LocalizedQuestion = string.Format(TextProvider.GetText(null, null, "general_permission_error_query_title"), TextProvider.GetText(null, null, "general_permission_error_storage"))
                    });

                    // The null-conditional treats a missing dialog result like a "no".
                    if (result?.Result == true)
                    {
                        AppInfo.ShowSettingsUI();
                    }

                    return null;
                }

                // The source is the only channel back from the background import:
                // InternalImportAsync sets a result, a cancel or an exception on it.
                var resultSource = new TaskCompletionSource<Project>();
                var cancellationTokenSource = new CancellationTokenSource();

                var param = new LoadingViewModelParameter()
                {
                    TimeoutInMilliseconds = 2 * 60 * 1000,
                    Token = cancellationTokenSource.Token
                };
                // Progress messages are moved to the main thread and written to the same param
                // object the loading view receives.
                var progressReport = new Progress<string>(message => InvokeOnMainThread(() => param.Message = message));
                // InternalImportAsync catches its own exceptions, so failures reach this method
                // only through resultSource, never through RunningTask.
                param.RunningTask = Task.Run(() => InternalImportAsync(projectSelectorType, resultSource, cancellationTokenSource, progressReport));

                await NavigationService.Navigate(importViewModel, param).ConfigureAwait(false);

                // This throws if the source was cancelled or faulted, which sends control to the
                // catches below.
                var project = await resultSource.Task.ConfigureAwait(false);

                await NavigationService.Close(importViewModel).ConfigureAwait(false);

                return project;
            }
            catch (OperationCanceledException)
            {
                // Passed on to ExecuteSelectCommandAsync, which turns it into IsCancelled = true.
                throw;
            }
            catch (ExcelException e)
            {
                Logger.TrackError(e);

                await NavigationService.Close(importViewModel).ConfigureAwait(false);
                // The localized format receives the row, column and message of the failing cell.
                await ShowAlert(string.Format(TextProvider.GetText(null, null, "error_excel_import"), e.Row, e.Col, e.Message), true).ConfigureAwait(false);
            }
            catch (Exception e)
            {
                Logger.TrackError(e);

                await NavigationService.Close(importViewModel).ConfigureAwait(false);
                await ShowAlertWithKey("project_error_project_import", true).ConfigureAwait(false);
            }
            finally
            {
                IsBusy = false;
            }

            return null;
        }

        private async Task InternalImportAsync(ProjectSelectorType projectSelectorType, TaskCompletionSource<Project> source, CancellationTokenSource cancellationTokenSource, Progress<string> progressReport)
        {
            try
            {
                // The selector picks the title and the file filter: ImportZip asks for a zip
                // archive, and any other value asks for an .xlsx file, given per platform as a UTI
                // on iOS and a MIME type on Android.
                var result = await FilePicker.PickAsync(new PickOptions()
                {
                    PickerTitle = TextProvider.GetText(null, null, projectSelectorType == ProjectSelectorType.ImportZip ? "general_import_zip" : "general_import_excel"),
                    FileTypes = new FilePickerFileType(new System.Collections.Generic.Dictionary<DevicePlatform, System.Collections.Generic.IEnumerable<string>>
                    {
                        { DevicePlatform.iOS, new[]{ projectSelectorType == ProjectSelectorType.ImportZip ? "public.zip-archive" : "com.microsoft.excel.xlsx" } },
                        { DevicePlatform.Android, new[]{ projectSelectorType == ProjectSelectorType.ImportZip ? "application/zip" : "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet" } }
                    })
                });

                // A null pick means the user dismissed the picker, which is reported as a cancel.
                if (result != null)
                {
                    Project project;
                    if (projectSelectorType == ProjectSelectorType.ImportZip)
                    {
                        using var projectImportExportService = Mvx.IoCProvider.Resolve<IProjectImportExportService>();

                        // The import service fills this container, and its counts are then shown
                        // in an alert before the result is set.
                        var stats = new RenreRix.Data.ImportExport.Models.ProjectImportStatisticsContainer();
                        project = await projectImportExportService.ImportProjectAsync(await result.OpenReadAsync(), stats, progressReport, cancellationTokenSource.Token).ConfigureAwait(false);

                        var statisticsText = string.Format(TextProvider.GetText(null, null, "project_import_statistics"), stats.ImportedProjects, stats.MergedProjects, stats.ImportedWorkpacks, stats.MergedWorkpacks, stats.ImportedEquipments, stats.MergedEquipments, stats.ImportedInspections);
                        await ShowAlert(statisticsText, false);
                    }
                    else
                    {
                        using var excelImportExportService = Mvx.IoCProvider.Resolve<IExcelService>();

                        project = await excelImportExportService.ImportAsync(await result.OpenReadAsync(), cancellationTokenSource.Token).ConfigureAwait(false);
                    }

                    // TrySet methods are used so a second completion attempt returns false instead
                    // of throwing.
                    source.TrySetResult(project);
                }
                else
                {
                    source.TrySetCanceled();
                }
            }
            catch (Exception e)
            {
                Logger.TrackError(e);

                // The exception is forwarded unchanged so that ImportAsync can still tell an
                // ExcelException apart from other errors.
                source.TrySetException(e);
            }
            finally
            {
                IsBusy = false;
            }
        }

        #endregion Methods
    }
}
