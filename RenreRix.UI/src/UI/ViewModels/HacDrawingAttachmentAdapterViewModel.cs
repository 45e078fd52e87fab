using System.Threading.Tasks;
using MvvmCross.Logging;
using MvvmCross.Navigation;
using RenreRix.Data.Entities;

namespace RenreRix.UI.ViewModels
{
    /// <summary>
    /// The owner's HAC drawings, picked from its existing photos and files.
    /// </summary>
    public class HacDrawingAttachmentAdapterViewModel : AttachmentAdapterViewModel
    {
        public HacDrawingAttachmentAdapterViewModel(IMvxLogProvider logProvider, IMvxNavigationService navigationService) : base(logProvider, navigationService)
        {
        }

        protected override AttachmentType Type => AttachmentType.HacDrawing;

        protected override Task ExecuteSelectAttachmentCommandAsync() => PickExistingAsync();
    }
}
