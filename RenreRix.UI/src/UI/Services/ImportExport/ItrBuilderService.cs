/*
 * Gives the Itr builder base class its PDF step: all dependencies go straight to
 * AItrBuilderService, and the one override hands the HTML to the output renderer service.
 */
using Ixdetix.Forms.Models.Rendering;
using Ixdetix.Forms.Services;
using RenreRix.Data.ImportExport;
using RenreRix.Data.Repositories;
using RenreRix.Data.Services;
using MvvmCross;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Essentials.Interfaces;

namespace RenreRix.UI.Services.ImportExport
{
    public class ItrBuilderService : AItrBuilderService
    {
        public ItrBuilderService(
        IFileSystem fileSystem
        , IUnitOfWork uow
        , IAttachmentService attachmentService
        , IExcelService excelService
        , ISettingService settingService)
        : base(fileSystem, uow, attachmentService, excelService, settingService)
        {
        }

        protected override Task<string> CreatePdfFileAsync(string pdfFileName, int pages, string htmlContent, CancellationToken cancellationToken = default)
        {
            // The renderer is resolved from the MvvmCross container on each call instead of
            // through the constructor; paper is always A4 and the page count comes from the
            // caller.
            var render = Mvx.IoCProvider.Resolve<IOutputRendererServices>();
            return render.SaveIntoPdfAsync(htmlContent, pdfFileName, paperKind: PaperKind.A4, pages: pages);
        }
    }
}
