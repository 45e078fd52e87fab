using Ixdetix.ViewModels;
using MvvmCross.Logging;
using MvvmCross.Navigation;

namespace RenreRix.UI.ViewModels.Popups
{
    /// <summary>
    /// Shows the gallery of the given adapter in a popup.
    /// </summary>
    public class AttachmentGalleryViewModel : ViewModelBase<AttachmentAdapterViewModel>
    {
        public AttachmentGalleryViewModel(IMvxLogProvider logProvider, IMvxNavigationService navigationService) : base(logProvider, navigationService)
        {
        }

        public AttachmentAdapterViewModel Adapter { get; private set; }

        public override void Prepare(AttachmentAdapterViewModel parameter) => Adapter = parameter;
    }
}
