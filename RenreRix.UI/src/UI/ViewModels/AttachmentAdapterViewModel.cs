/*
 * Loads an owner's attachments through a filter on parent id and kind flag, wraps them as UI
 * models, and keeps the list in step as items are added, copied or deleted. Setting Entity starts
 * a reload that is not awaited. The camera, photo pick, file pick and inspection-answer photo all
 * go through AddAsync, which sets the busy flag, shows progress as alerts, ignores cancellation
 * and alerts on other errors. Subclasses choose the kind through Type and may replace
 * CreateFilter.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Ixdetix.Forms.UiModels;
using Ixdetix.ViewModels;
using Ixdetix.ViewModels.Popups;
using MvvmCross;
using MvvmCross.Commands;
using MvvmCross.Logging;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;
using RenreRix.Data.Entities;
using RenreRix.Data.Repositories;
using RenreRix.Data.Services;
using RenreRix.UI.UiModels;
using RenreRix.UI.ViewModels.Popups;
using Xamarin.Essentials;

namespace RenreRix.UI.ViewModels
{
    /// <summary>
    /// The attachments of one entity shown in a gallery: take a photo, pick a photo or a file, open
    /// and delete them. Every attachment added here carries Type, the kind flag of the gallery.
    /// </summary>
    public abstract class AttachmentAdapterViewModel : ViewModelBase
    {
        /// <summary>
        /// Kind flags that PickExistingAsync excludes: a candidate with any of these bits is not
        /// offered.
        /// </summary>
        protected const AttachmentType DrawingOrCompetence = AttachmentType.GaDrawing | AttachmentType.HacDrawing | AttachmentType.Competence;

        protected readonly IMvxLogProvider logProvider;
        private BaseEntity entity;
        private bool isReadonly;
        private MvxObservableCollection<AttachmentUiModel> filteredItems = new MvxObservableCollection<AttachmentUiModel>();
        private IMvxAsyncCommand cameraCommand;
        private IMvxAsyncCommand selectAttachmentCommand;
        private IMvxAsyncCommand<AttachmentUiModel> showAttachmentCommand;
        private IMvxAsyncCommand<AttachmentUiModel> deleteAttachmentCommand;

        protected AttachmentAdapterViewModel(IMvxLogProvider logProvider, IMvxNavigationService navigationService) : base(logProvider, navigationService)
        {
            this.logProvider = logProvider;
        }

        /// <summary>
        /// Resolved from the IoC container on each access rather than kept in a field.
        /// </summary>
        protected IAttachmentService AttachmentService => Mvx.IoCProvider.Resolve<IAttachmentService>();

        /// <summary>
        /// Subclasses override this. The value is OR-ed into the type of attachments added through
        /// the camera, photo pick, file pick and copy paths.
        /// </summary>
        protected virtual AttachmentType Type => AttachmentType.UnknownFile;

        /// <summary>
        /// The owner of the attachments; setting it reloads the gallery.
        /// </summary>
        public BaseEntity Entity
        {
            get => entity;
            set
            {
                SetProperty(ref entity, value);
                // SetProperty's result is not checked, so setting the same owner again still
                // reloads. The reload is not awaited, so the list may fill after the setter
                // returns.
                _ = ReloadAsync();
            }
        }

        public bool IsReadonly
        {
            get => isReadonly;
            set => SetProperty(ref isReadonly, value);
        }

        public MvxObservableCollection<AttachmentUiModel> FilteredItems
        {
            get => filteredItems;
            set => SetProperty(ref filteredItems, value);
        }

        /// <summary>
        /// The photo is tagged with the gallery's kind plus Photo; with Type = Competence it is
        /// stored as Competence | Photo.
        /// </summary>
        public IMvxAsyncCommand CameraCommand => cameraCommand ??= new MvxAsyncCommand(() => AddAsync(progress => AttachmentService.TakeAndSavePhotoAsync(progress, Entity.Id, UserId, Type | AttachmentType.Photo)));

        public IMvxAsyncCommand SelectAttachmentCommand => selectAttachmentCommand ??= new MvxAsyncCommand(ExecuteSelectAttachmentCommandAsync);

        public IMvxAsyncCommand<AttachmentUiModel> ShowAttachmentCommand => showAttachmentCommand ??= new MvxAsyncCommand<AttachmentUiModel>(ExecuteShowAttachmentCommandAsync);

        public IMvxAsyncCommand<AttachmentUiModel> DeleteAttachmentCommand => deleteAttachmentCommand ??= new MvxAsyncCommand<AttachmentUiModel>(ExecuteDeleteAttachmentCommandAsync);

        /// <summary>
        /// The signed-in user's e-mail from the stored session, or null when no user data is
        /// stored.
        /// </summary>
        protected static string UserId => Settings.Instance.UserData?.Email;

        /// <summary>
        /// The owner's attachments of this gallery's kind.
        /// </summary>
        public virtual Expression<Func<Attachment, bool>> CreateFilter()
        {
            // Owner and kind are copied to locals, so the expression uses their values at this
            // call, not later ones.
            var parentId = Entity?.Id;
            var type = Type;
            // Matches only when every bit of the gallery's kind is set. With type Competence, an
            // attachment of Competence | Photo matches and a plain Photo does not.
            return x => x.ParentId == parentId && (x.Type & type) == type;
        }

        public async Task ReloadAsync()
        {
            using (var repository = Mvx.IoCProvider.Resolve<IAttachmentRepository>())
            {
                // ConfigureAwait(false) lets the code below continue off the UI thread. The
                // collection is replaced as a whole, not edited in place.
                var items = await repository.GetAsync(CreateFilter()).ConfigureAwait(false);
                FilteredItems = new MvxObservableCollection<AttachmentUiModel>(items.Select(x => new AttachmentUiModel(x)));
            }
        }

        /// <summary>
        /// Opens the attachments of an inspection answer in a gallery popup.
        /// </summary>
        public Task ShowGalleryInContextAsync(InspectionAnswer context)
        {
            // A separate photo gallery for the answer that keeps the current read-only flag, so
            // this gallery's owner and items stay unchanged.
            var adapter = new PhotoAttachmentAdapterViewModel(logProvider, NavigationService) { IsReadonly = IsReadonly };
            adapter.Entity = context;
            return NavigationService.Navigate<AttachmentGalleryViewModel, AttachmentAdapterViewModel>(adapter);
        }

        /// <summary>
        /// Takes a photo for an inspection answer.
        /// </summary>
        public Task TakePhotoInContextAsync(InspectionAnswer context)
            => AddAsync(progress => AttachmentService.TakeAndSavePhotoAsync(progress, context.Id, UserId), false);

        /// <summary>
        /// Asks where the attachment comes from: the camera, the photo gallery or a document.
        /// </summary>
        protected virtual async Task ExecuteSelectAttachmentCommandAsync()
        {
            // Each option returns true, so the branches below tell them apart by comparing the
            // returned button with these entries. Cancel or a dismissed dialog matches none of
            // them and does nothing.
            var buttons = new[] { "attachment_type_photo", "attachment_type_gallery", "attachment_type_document" }
                .Select(x => new DialogButtonUiModel { TranslateKey = x, Result = true }).ToList();
            var choice = await NavigationService.Navigate<RenrerixQuestionViewModel, RenrerixQuestionViewModelParam, DialogButtonUiModel>(new RenrerixQuestionViewModelParam
            {
                LocalizedQuestion = TextProvider.GetText("attachment_type_selector"),
                Buttons = buttons,
                CancelButton = new DialogButtonUiModel { TranslateKey = "general_cancel" }
            });
            if (choice == buttons[0])
            {
                // Uses the same path as the camera button, so both add with the same type flags.
                await CameraCommand.ExecuteAsync();
            }
            else if (choice == buttons[1])
            {
                await AddAsync(progress => AttachmentService.PickAndSavePhotoAsync(progress, Entity.Id, UserId, Type | AttachmentType.Photo));
            }
            else if (choice == buttons[2])
            {
                var file = await FilePicker.PickAsync(new PickOptions { PickerTitle = TextProvider.GetText("attachment_select") });
                // A null result means the user backed out, and nothing is added. The file path
                // takes no progress reporter.
                if (file != null)
                {
                    await AddAsync(progress => AttachmentService.AddFileAsync(file.FullPath, Entity.Id, Type | GetFileType(file.FullPath), UserId));
                }
            }
        }

        /// <summary>
        /// A photo opens zoomed, any other file in the app the phone has for it.
        /// </summary>
        protected virtual Task ExecuteShowAttachmentCommandAsync(AttachmentUiModel item)
        {
            // HasFlag tests only the Photo bit, so a photo that also carries another kind flag
            // still opens zoomed.
            if (item.Entity.Type.HasFlag(AttachmentType.Photo))
            {
                return NavigationService.Navigate<ZoomablePopupViewModel, ZoomablePopupViewModelParam>(new ZoomablePopupViewModelParam { Attachment = item.Entity });
            }
            return Launcher.OpenAsync(new OpenFileRequest { File = new ReadOnlyFile(item.FilePath) });
        }

        protected virtual async Task ExecuteDeleteAttachmentCommandAsync(AttachmentUiModel item)
        {
            var answer = await NavigationService.Navigate<QuestionViewModel, QuestionViewModelParam, DialogButtonUiModel>(new QuestionViewModelParam
            {
                LocalizedQuestion = TextProvider.GetText("photo_delete")
            });
            // Anything but an explicit yes, including a null result from a dismissed dialog, keeps
            // the item.
            if (!(answer?.Result ?? false))
            {
                return;
            }
            try
            {
                // The item leaves the list only after the service delete returns. A failure leaves
                // it shown and raises the generic alert.
                await AttachmentService.DeleteByIdAsync(item.Entity.Id);
                FilteredItems.Remove(item);
                // Notifies bindings on the property as well as through the collection's own change
                // events.
                await RaisePropertyChanged(nameof(FilteredItems));
                ShowSoftNotificationWithKey("attachment_delete_completed");
            }
            catch (Exception ex)
            {
                Logger.TrackError(ex);
                await ShowAlertWithKey(null, true);
            }
        }

        /// <summary>
        /// Lets the user tick existing photos and files of the owner and its parents; copies of the
        /// ticked ones join this gallery.
        /// </summary>
        protected async Task PickExistingAsync()
        {
            try
            {
                // Busy covers the whole pick; the finally clears it on success and on failure.
                IsBusy = true;
                List<string> ownerIds;
                using (var uow = Mvx.IoCProvider.Resolve<IUnitOfWork>())
                {
                    // Owner ids are the ids GetParentsForEntityAsync returns plus the entity's
                    // own, so candidates come from the owner and its parents.
                    ownerIds = (await uow.GetParentsForEntityAsync(Entity)).Select(x => x.Id).Append(Entity.Id).ToList();
                }
                IEnumerable<Attachment> candidates;
                using (var repository = Mvx.IoCProvider.Resolve<IAttachmentRepository>())
                {
                    // Keeps only candidates with none of the drawing or competence bits: a Photo
                    // passes, but HacDrawing | Photo does not.
                    candidates = await repository.GetAsync(x => ownerIds.Contains(x.ParentId) && (x.Type & DrawingOrCompetence) == 0);
                }
                // picked can be null, and both uses below guard for that.
                var picked = await NavigationService.Navigate<AttachmentPickerGalleryViewModel, IEnumerable<Attachment>, IEnumerable<Attachment>>(candidates);
                foreach (var attachment in picked ?? Enumerable.Empty<Attachment>())
                {
                    // Each copy keeps the source's MergeId and type, adds this gallery's kind, and
                    // is handed to CopyAttachmentAsync with this entity.
                    var copy = await AttachmentService.CopyAttachmentAsync(new Attachment(attachment) { MergeId = attachment.MergeId, Type = attachment.Type | Type }, Entity);
                    FilteredItems.Add(new AttachmentUiModel(copy));
                }
                // The notification shows only when at least one attachment was picked.
                if (picked?.Any() ?? false)
                {
                    await RaisePropertyChanged(nameof(FilteredItems));
                    ShowSoftNotificationWithKey("attachment_select_completed");
                }
            }
            catch (Exception ex)
            {
                Logger.TrackError(ex);
                await ShowAlertWithKey(null, true);
            }
            finally
            {
                IsBusy = false;
            }
        }

        private async Task AddAsync(Func<IProgress<string>, Task<Attachment>> add, bool show = true)
        {
            try
            {
                IsBusy = true;
                // Each progress message opens an alert that is not awaited, so adding does not
                // wait for the user to close it.
                var attachment = await add(new Progress<string>(message => _ = ShowAlert(message)));
                // show is false for inspection-answer photos, whose owner is not this gallery's
                // entity, so they stay out of this list.
                if (show)
                {
                    FilteredItems.Add(new AttachmentUiModel(attachment));
                    await RaisePropertyChanged(nameof(FilteredItems));
                }
            }
            catch (OperationCanceledException)
            {
            }
            catch (Exception ex)
            {
                Logger.TrackError(ex);
                await ShowAlertWithKey(null, true);
            }
            finally
            {
                IsBusy = false;
            }
        }

        private static AttachmentType GetFileType(string path)
        {
            // The extension match ignores case, so "Scan.PDF" gives Pdf. A missing or unlisted
            // extension gives UnknownFile.
            switch (Path.GetExtension(path).ToLowerInvariant())
            {
                case ".jpg":
                case ".jpeg":
                case ".png":
                    return AttachmentType.Photo;
                case ".pdf":
                    return AttachmentType.Pdf;
                case ".xlsx":
                    return AttachmentType.Xlsx;
                default:
                    return AttachmentType.UnknownFile;
            }
        }
    }
}
