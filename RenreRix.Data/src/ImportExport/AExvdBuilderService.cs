/*
 * Produces the verification dossier for a project. GenerateHtmlExvdReportAsync walks every
 * workpack and each piece of equipment including sub-equipment, writes one table row per item,
 * fills the embedded HTML template and writes the result to the export folder.
 * GenerateExvdReportAsync then reads that file back and hands it to the platform's
 * CreatePdfFileAsync. The watermark, logo and tree flattening come from AItrBuilderService's
 * static helpers.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using RenreRix.Data.Azure.Entities;
using RenreRix.Data.Entities;
using RenreRix.Data.ImportExport.Models;
using RenreRix.Data.Repositories;
using RenreRix.Data.Services;
using Xamarin.Essentials.Interfaces;

namespace RenreRix.Data.ImportExport
{
    /// <summary>
    /// Builds the EXVD (Ex verification dossier): the project's equipment register with the result
    /// of each equipment's latest closed inspection, as HTML and, through the platform, as PDF.
    /// </summary>
    public abstract class AExvdBuilderService : AImportExport, IExvdBuilderService
    {
        public const string TemplateResourceName = "exvd.exvd_template.html";
        /// <summary>
        /// The assumed number of rows per printed page. It only feeds the page estimate passed to
        /// the PDF step.
        /// </summary>
        private const int RowsPerPage = 30;

        protected readonly ISettingService settingService;

        protected AExvdBuilderService(ISettingService settingService, IFileSystem fileSystem, IUnitOfWork uow, IAttachmentService attachmentService, IExcelService excelService)
            : base(fileSystem, uow, attachmentService, excelService)
        {
            this.settingService = settingService;
        }

        public override string FolderName => "exvd";

        public override string ExportFileName => "exvd.html";

        /// <summary>
        /// Implemented per platform. It receives the target file name, the estimated page count and
        /// the HTML text, and its returned string is passed straight back to the caller.
        /// </summary>
        protected abstract Task<string> CreatePdfFileAsync(string pdfFileName, int pages, string htmlContent, bool openPreview = false, CancellationToken cancellationToken = default);

        public async Task<string> GenerateExvdReportAsync(ProjectContainer projectContainer, IEnumerable<Workpack> workpacks, UserDetails userDetails, bool premium,
            CancellationToken cancellationToken)
        {
            var (filePath, pages) = await GenerateHtmlExvdReportAsync(projectContainer, workpacks, userDetails, premium, cancellationToken).ConfigureAwait(false);
            // The PDF keeps the HTML file's name with a .pdf extension, so exvd.html becomes
            // exvd.pdf in the same folder.
            return await CreatePdfFileAsync(Path.ChangeExtension(filePath, ".pdf"), pages, File.ReadAllText(filePath), false, cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// Code is the page count of the document.
        /// </summary>
        public Task<(string FilePath, int Code)> GenerateHtmlExvdReportAsync(ProjectContainer projectContainer, IEnumerable<Workpack> workpacks, UserDetails userDetails,
            bool isPremium,
            CancellationToken cancellationToken)
        {
            var rows = new StringBuilder();
            var rowCount = 0;
            foreach (var workpackContainer in projectContainer.WorkpackContainers)
            {
                // Flatten lists each piece of equipment before its sub-equipment, so sub-equipment
                // rows follow their parent's row.
                foreach (var equipmentContainer in AItrBuilderService.Flatten(workpackContainer.EquipmentContainers))
                {
                    cancellationToken.ThrowIfCancellationRequested();

                    var equipment = equipmentContainer.Equipment;
                    // Only closed inspections count, and the one with the latest UpdatedAt wins.
                    // When there is none, the last cell stays empty.
                    var latestInspection = equipmentContainer.InspectionContainers.Select(x => x.Inspection).Where(x => x.State == InspectionState.ClosedLocal).OrderBy(x => x.UpdatedAt).LastOrDefault();
                    var cells = new[] { workpackContainer.Workpack.MergeId, equipment.MergeId, equipment.EquipmentDescription, equipment.ExMarking, equipment.ExCertificateNo,
                        latestInspection == null ? string.Empty : $"{latestInspection.UpdatedAt:yyyy-MM-dd} {latestInspection.Result}" };
                    // Every cell is HTML-encoded here, which is why ROWS below is inserted without
                    // further encoding.
                    rows.Append("<tr>").Append(string.Concat(cells.Select(x => $"<td>{WebUtility.HtmlEncode(x)}</td>"))).Append("</tr>");
                    rowCount++;
                }
            }

            var project = projectContainer.Project;
            // Each key replaces "[KEY]" in the template. DATE is today's date, not an inspection
            // date. With a null userDetails, INSPECTOR becomes a single space and COMPANY becomes
            // empty.
            var values = new Dictionary<string, string>
            {
                ["WATERMARK"] = AItrBuilderService.GetWatermarkStyle(isPremium),
                ["LOGO"] = AItrBuilderService.GetLogoSource(settingService),
                ["PROJECT"] = WebUtility.HtmlEncode(project.Name),
                ["PROJECT_ID"] = WebUtility.HtmlEncode(project.MergeId),
                ["CLIENT"] = WebUtility.HtmlEncode(project.ClientName),
                ["DATE"] = DateTime.Today.ToString("yyyy-MM-dd"),
                ["INSPECTOR"] = WebUtility.HtmlEncode($"{userDetails?.FirstName} {userDetails?.LastName}"),
                ["COMPANY"] = WebUtility.HtmlEncode(userDetails?.Company),
                ["ROWS"] = rows.ToString()
            };

            Cleanup();
            var filePath = Path.Combine(FolderPath, ExportFileName);
            // A placeholder with no entry in values stays in the output as literal text.
            File.WriteAllText(filePath, AItrBuilderService.Fill(TemplateResourceName.GetEmbeddedResourceFromResourcesAsString(), values));
            // All the work is synchronous, so the result comes back as a completed task. The page
            // count is 1 + rowCount / 30 in integer division: 0 or 29 rows give 1 page, 30 give 2,
            // and 61 give 3.
            return Task.FromResult((filePath, 1 + rowCount / RowsPerPage));
        }
    }
}
