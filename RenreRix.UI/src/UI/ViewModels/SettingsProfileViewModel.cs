/*
 * Edits the profile settings. Prepare copies the user details, signature and company logo from the
 * setting service into bindable properties, and Initialize loads the competence attachments. The
 * signature and logo commands write each change to the bound property and to the setting service
 * in one chained assignment, so the screen and storage hold the same value. User details take
 * another path: they go to the server first, and only an update the server accepts is stored
 * locally. Each command is built on first read and then reused.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using Ixdetix.Forms.UiModels;
using Ixdetix.ViewModels;
using Ixdetix.ViewModels.Popups;
using MvvmCross.Commands;
using MvvmCross.Logging;
using MvvmCross.Navigation;
using RenreRix.Data.Azure.Entities;
using RenreRix.Data.RemoteServices;
using RenreRix.Data.Services;
using Xamarin.Essentials.Interfaces;

namespace RenreRix.UI.ViewModels
{
    /// <summary>
    /// The user's details kept on the server, and the company logo, signature and competences the
    /// reports carry, kept on the phone.
    /// </summary>
    public class SettingsProfileViewModel : ViewModelBase
    {
        private readonly IProfileRemoteService profileRemoteService;
        private readonly ISettingService settingService;
        private readonly IPhotoService photoService;
        private readonly IFileSystem fileSystem;
        private UserDetails userData;
        private string signature;
        private string companyLogo;
        private bool signatureIsEditing;
        private IMvxAsyncCommand changeSignatureCommand;
        private IMvxAsyncCommand cancelSignatureCommand;
        private IMvxAsyncCommand removeSignatureCommand;
        private IMvxAsyncCommand<Stream> saveSignatureCommand;
        private IMvxAsyncCommand saveUserDataCommand;
        private IMvxAsyncCommand selectCompanyLogoCommand;
        private IMvxAsyncCommand removeCompanyLogoCommand;

        public SettingsProfileViewModel(IMvxLogProvider logProvider, IMvxNavigationService navigationService,
            IProfileRemoteService profileRemoteService, ISettingService settingService, IPhotoService photoService, IFileSystem fileSystem)
            : base(logProvider, navigationService)
        {
            this.profileRemoteService = profileRemoteService;
            this.settingService = settingService;
            this.photoService = photoService;
            this.fileSystem = fileSystem;
            // The competence adapter is created here with the same log provider and navigation
            // service, not injected, so it exists before Initialize reloads it.
            CompetenceAdapter = new CompetenceAttachmentAdapterViewModel(logProvider, navigationService);
        }

        public override string Name => nameof(SettingsProfileViewModel);

        public AttachmentAdapterViewModel CompetenceAdapter { get; }

        public UserDetails UserData
        {
            get => userData;
            set => SetProperty(ref userData, value);
        }

        /// <summary>
        /// The signature as a base64 PNG.
        /// </summary>
        public string Signature
        {
            get => signature;
            set => SetProperty(ref signature, value);
        }

        /// <summary>
        /// The company logo as a base64 picture.
        /// </summary>
        public string CompanyLogo
        {
            get => companyLogo;
            set => SetProperty(ref companyLogo, value);
        }

        public bool SignatureIsEditing
        {
            get => signatureIsEditing;
            set => SetProperty(ref signatureIsEditing, value);
        }

        public IMvxAsyncCommand ChangeSignatureCommand => changeSignatureCommand ??= new MvxAsyncCommand(() => SetSignatureIsEditingAsync(true));

        public IMvxAsyncCommand CancelSignatureCommand => cancelSignatureCommand ??= new MvxAsyncCommand(() => SetSignatureIsEditingAsync(false));

        public IMvxAsyncCommand RemoveSignatureCommand => removeSignatureCommand ??= new MvxAsyncCommand(ExecuteRemoveSignatureCommandAsync);

        public IMvxAsyncCommand<Stream> SaveSignatureCommand => saveSignatureCommand ??= new MvxAsyncCommand<Stream>(ExecuteSaveSignatureCommandAsync);

        public IMvxAsyncCommand SaveUserDataCommand => saveUserDataCommand ??= new MvxAsyncCommand(ExecuteSaveUserDataCommandAsync);

        public IMvxAsyncCommand SelectCompanyLogoCommand => selectCompanyLogoCommand ??= new MvxAsyncCommand(ExecuteSelectCompanyLogoCommandAsync);

        public IMvxAsyncCommand RemoveCompanyLogoCommand => removeCompanyLogoCommand ??= new MvxAsyncCommand(ExecuteRemoveCompanyLogoCommandAsync);

        public override void Prepare()
        {
            // Prepare only reads the local settings and makes no server call, so the page shows
            // the stored details right away.
            UserData = settingService.UserData;
            Signature = settingService.Signature;
            CompanyLogo = settingService.CompanyLogo;
        }

        /// <summary>
        /// Initialize returns the reload task, so the competence list is loaded as part of the view
        /// model's start.
        /// </summary>
        public override Task Initialize() => CompetenceAdapter.ReloadAsync();

        /// <summary>
        /// Returns an already completed task so that a plain flag change can back an
        /// MvxAsyncCommand.
        /// </summary>
        private Task SetSignatureIsEditingAsync(bool isEditing)
        {
            SignatureIsEditing = isEditing;
            return Task.CompletedTask;
        }

        /// <summary>
        /// Shows a yes/no dialog with the localized text for the key. A dismissed dialog gives a
        /// null answer, which counts as no, so only an explicit positive result returns true.
        /// </summary>
        private async Task<bool> AskAsync(string key)
        {
            var answer = await NavigationService.Navigate<QuestionViewModel, QuestionViewModelParam, DialogButtonUiModel>(
                new QuestionViewModelParam { LocalizedQuestion = TextProvider.GetText(key) });
            return answer?.Result ?? false;
        }

        private async Task ExecuteRemoveSignatureCommandAsync()
        {
            // Editing ends before the question is asked, so the pad closes whether or not the user
            // confirms.
            SignatureIsEditing = false;
            if (await AskAsync("signature_delete"))
            {
                // The chained assignment clears the stored signature and the bound one together.
                Signature = settingService.Signature = null;
                ShowSoftNotificationWithKey("signature_deleted");
            }
        }

        /// <summary>
        /// Keeps the drawn PNG; a blank pad gives no image and leaves the saved signature as it is.
        /// </summary>
        private async Task ExecuteSaveSignatureCommandAsync(Stream image)
        {
            // A null stream only ends editing, and the saved signature stays as it was.
            if (image != null)
            {
                // The command disposes the caller's stream once it has been copied.
                using (image)
                using (var memoryStream = new MemoryStream())
                {
                    await image.CopyToAsync(memoryStream);
                    // The PNG bytes are stored as a base64 string. For example, 3 bytes become 4
                    // characters.
                    Signature = settingService.Signature = Convert.ToBase64String(memoryStream.ToArray());
                }
            }
            SignatureIsEditing = false;
        }

        private async Task ExecuteSaveUserDataCommandAsync()
        {
            try
            {
                // Any failure of the update, whether a false result or an exception, falls through
                // to the alert after the finally block.
                IsBusy = true;
                if (await profileRemoteService.UpdateProfileAsync(UserData))
                {
                    // The local copy is replaced only after the server accepts the update, so a
                    // failed save leaves the stored details unchanged.
                    settingService.UserData = UserData;
                    ShowSoftNotificationWithKey("userdetails_save_success");
                    // Returning from inside the try still runs the finally block, so the busy flag
                    // is cleared on success too.
                    return;
                }
            }
            catch (Exception e)
            {
                Logger.TrackError(e);
            }
            finally
            {
                IsBusy = false;
            }
            // The alert is shown after the finally block, so the busy indicator is already off
            // while it is on screen.
            await ShowAlertWithKey("settings_error_userdetails_save", true);
        }

        /// <summary>
        /// The logo is a picture from the gallery, kept as base64 for the reports.
        /// </summary>
        private async Task ExecuteSelectCompanyLogoCommandAsync()
        {
            // Both paths are fixed names in the cache directory, so each pick overwrites the files
            // of the last one.
            var file = Path.Combine(fileSystem.CacheDirectory, "company_logo.jpg");
            var thumbnail = Path.Combine(fileSystem.CacheDirectory, "company_logo_thumb.jpg");
            try
            {
                // The photo service reports its messages as strings through the progress object,
                // and they are shown with OnAlert.
                await photoService.PickAndSavePhotoAsync(new Progress<string>(OnAlert), file, thumbnail);
                // The logo keeps the full picture. The thumbnail is only passed to the photo
                // service and is deleted afterwards.
                CompanyLogo = settingService.CompanyLogo = Convert.ToBase64String(File.ReadAllBytes(file));
            }
            catch (OperationCanceledException)
            {
            }
            catch (Exception e)
            {
                // Other failures are logged and alerted. A cancelled pick raises
                // OperationCanceledException, which is caught silently and leaves the logo
                // unchanged.
                Logger.TrackError(e);
                await ShowAlertWithKey("general_error_select_photo", true);
            }
            finally
            {
                // Both cache files are deleted on every outcome, cancel included. A file that is
                // not there raises no error from File.Delete.
                File.Delete(file);
                File.Delete(thumbnail);
            }
        }

        private async Task ExecuteRemoveCompanyLogoCommandAsync()
        {
            if (await AskAsync("company_logo_delete"))
            {
                // As with the signature, the stored logo and the bound one are cleared in one
                // chained assignment.
                CompanyLogo = settingService.CompanyLogo = null;
                ShowSoftNotificationWithKey("company_logo_deleted");
            }
        }
    }
}
