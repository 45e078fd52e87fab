/*
 * Wraps a workpack for list display and fills in its media size text once Initialize runs, looking
 * the size up inside Task.Run.
 */
using RenreRix.Data.Entities;
using RenreRix.Data.Services;
using MvvmCross;
using MvvmCross.ViewModels;
using System.Threading.Tasks;

namespace RenreRix.UI.UiModels
{
    public class WorkpackUiModel : MvxViewModel
    {
        private string size;

        public WorkpackUiModel(Workpack workpack)
        {
            Workpack = workpack;
        }

        public override async Task Initialize()
        {
            await base.Initialize();
            await Task.Run(async () =>
            {
                var attachmentService = Mvx.IoCProvider.Resolve<IAttachmentService>();
                var attachmentSize = await attachmentService.GetMediaContentSize(Workpack);
                // Dividing by 1024d twice gives floating-point megabytes whatever numeric type the
                // size has: 1,572,864 bytes gives 1.5 and "1.5MB". The text also goes into
                // Workpack.FolderInformation.
                Workpack.FolderInformation = Size = $"{(attachmentSize/1024d/1024d):F1}MB";
            }).ConfigureAwait(false);
        }

        public Workpack Workpack { get; }

        public string Size { get => size; set => SetProperty(ref size, value); }
    }
}
