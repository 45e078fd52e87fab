using System.Threading.Tasks;
using MvvmCross.Logging;
using MvvmCross.Navigation;
using RenreRix.Data.Entities;

namespace RenreRix.UI.ViewModels
{
    /// <summary>
    /// The owner's GA drawings, picked from its existing photos and files.
    /// </summary>
    public class GaDrawingAttachmentAdapterViewModel : AttachmentAdapterViewModel
    {
        public GaDrawingAttachmentAdapterViewModel(IMvxLogProvider logProvider, IMvxNavigationService navigationService) : base(logProvider, navigationService)
        {
        }

        protected override AttachmentType Type => AttachmentType.GaDrawing;

        protected override Task ExecuteSelectAttachmentCommandAsync() => PickExistingAsync();
    }
}
