/*
 * Wraps an attachment entity for display and resolves its file and thumbnail locations through the
 * attachment service taken from the MvvmCross container.
 */
using RenreRix.Data.Entities;
using RenreRix.Data.Services;
using MvvmCross;
using MvvmCross.ViewModels;

namespace RenreRix.UI.UiModels
{
    public class AttachmentUiModel : MvxNotifyPropertyChanged
    {
        private readonly IAttachmentService attachmentService;
        private Attachment entity;
        private bool isSelected;

        public AttachmentUiModel(Attachment photo)
        {
            attachmentService = Mvx.IoCProvider.Resolve<IAttachmentService>();
            Entity = photo;
        }

        /// <summary>
        /// FilePath and ThumbnailPath are computed from the entity and raise no notifications of
        /// their own, so they are re-announced here. This happens only when the entity really
        /// changes; setting the same entity again does nothing.
        /// </summary>
        public Attachment Entity { get => entity; set { if (SetProperty(ref entity, value)) { RaisePropertyChanged(nameof(FilePath)); RaisePropertyChanged(nameof(ThumbnailPath)); UpdateOnUI(); } } }

        public bool IsSelected { get => isSelected; set => SetProperty(ref isSelected, value); }

        public string FilePath => attachmentService.GetAbsolutePath(Entity);

        public string ThumbnailPath => attachmentService.GetAbsoluteThumbnailPath(Entity);

        public void UpdateOnUI()
        {
        }
    }
}
