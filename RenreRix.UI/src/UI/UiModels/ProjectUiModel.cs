/*
 * Wraps a project for list display and fills in its media size text once Initialize runs.
 */
using RenreRix.Data.Entities;
using RenreRix.Data.Services;
using MvvmCross;
using MvvmCross.ViewModels;
using System.Threading.Tasks;

namespace RenreRix.UI.UiModels
{
    public class ProjectUiModel : MvxViewModel
    {
        private string size;

        public ProjectUiModel(Project project)
        {
            Project = project;
        }

        public override async Task Initialize()
        {
            await base.Initialize();
            // The size lookup runs inside Task.Run, off the calling thread, and the continuation
            // is not tied to the original context.
            await Task.Run(async () =>
            {
                var attachmentService = Mvx.IoCProvider.Resolve<IAttachmentService>();
                double attachmentSize = await attachmentService.GetMediaContentSize(Project);
                // The byte count is shown in megabytes with one decimal: 3,145,728 bytes / 1024 /
                // 1024 = 3.0, giving "3.0MB". The same text is also stored in
                // Project.FolderInformation.
                Project.FolderInformation = Size = $"{attachmentSize / 1024 / 1024:F1}MB";
            }).ConfigureAwait(false);
        }

        public Project Project { get; }

        public string Size { get => size; set => SetProperty(ref size, value); }
    }
}
