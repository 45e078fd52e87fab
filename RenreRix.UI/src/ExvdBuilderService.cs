/*
 * Supplies the PDF step for the base builder: rendered HTML goes to an output renderer taken from
 * the MvvmCross container, which saves an A4 PDF and can then open it.
 */
using System;
using MvvmCross;
using System.Threading;
using System.Threading.Tasks;
using RenreRix.Data.Services;
using RenreRix.Data.Repositories;
using RenreRix.Data.ImportExport;
using Xamarin.Essentials.Interfaces;
using Ixdetix.Forms.Services;
using Ixdetix.Forms.Models.Rendering;

namespace RenreRix
{
    public class ExvdBuilderService : AExvdBuilderService
    {
        public ExvdBuilderService(
            ISettingService settingService,
            IFileSystem fileSystem, 
            IUnitOfWork uow,
            IAttachmentService attachmentService,
            IExcelService excelService)
            : base(settingService, fileSystem, uow, attachmentService, excelService)
        { }

        protected override async Task<string> CreatePdfFileAsync(string pdfFileName, int pages, string htmlContent, bool openPreview = false, CancellationToken cancellationToken = default)
        {
            // Resolved on each call rather than injected, so the renderer must be registered in
            // the container before the first PDF is made.
            var outputRendererService = Mvx.IoCProvider.Resolve<IOutputRendererServices>();

            var filePath = await outputRendererService.SaveIntoPdfAsync(htmlContent, pdfFileName, PaperKind.A4, pages).ConfigureAwait(false);
            
            // The preview runs only after saving finishes, since it needs the returned path.
            if (openPreview) 
                await outputRendererService.OpenPdfAsync(filePath).ConfigureAwait(false);

            // The saved path is returned whether or not a preview was opened.
            return filePath;
        }
    }
}
