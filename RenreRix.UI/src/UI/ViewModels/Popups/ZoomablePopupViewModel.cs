/*
 * Popup view model that shows one image, taken either from an attachment file or from an embedded
 * resource according to the parameter given to Prepare. The image source is set to null when the
 * view disappears, so the popup holds no image once it is gone.
 */
using Ixdetix.ViewModels.Popups;
using RenreRix.Data.Entities;
using RenreRix.Data.Services;
using MvvmCross.Navigation;
using Xamarin.Forms;

namespace RenreRix.UI.ViewModels.Popups
{
    public class ZoomablePopupViewModel : MvxPopupViewModel<ZoomablePopupViewModelParam>
    {
        protected readonly IAttachmentService attachmentService;
        private ImageSource imageSource;
        public ZoomablePopupViewModel(IAttachmentService attachmentService
            , IMvxNavigationService navigationService) : base(navigationService)
        {
            this.attachmentService = attachmentService;
        }
        public ImageSource ImageSource { get => imageSource; set => SetProperty(ref imageSource, value); }   
        public override void ViewAppeared()
        {
            base.ViewAppeared();
        }
        public override void ViewDisappeared()
        {
            base.ViewDisappeared();
            // Clearing the source after the base call lets the image be released while this view
            // model still exists.
            ImageSource = null;
        }
        public override void Prepare(ZoomablePopupViewModelParam parameter)
        {
            // An attachment takes priority whenever it is present; EmbeddedResourceId is read only
            // when Attachment is null.
            if (parameter.Attachment != null)
                ImageSource = ImageSource.FromFile(attachmentService.GetAbsolutePath(parameter.Attachment));
            else
                ImageSource = ImageSource.FromResource(parameter.EmbeddedResourceId);
        }
    }
}
