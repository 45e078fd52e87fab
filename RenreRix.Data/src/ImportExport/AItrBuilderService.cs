/*
 * Renders the inspection test record, either for one inspection or for the latest closed
 * inspection of every piece of equipment in a project, as HTML and passes it to the platform's
 * CreatePdfFileAsync. The single-inspection entry point first loads the equipment and its parents
 * to build a project tree. Both entry points then reach the protected CreatePdfReportAsync, which
 * gathers ITR-attributed values into a placeholder dictionary, builds the field, question, fault,
 * sub-equipment and photo sections, fills the page templates and wraps them in the document
 * template. Fill, Flatten, GetLogoSource and GetWatermarkStyle are also used by the EXVD builder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using RenreRix.Data.Attributes;
using RenreRix.Data.Azure.Entities;
using RenreRix.Data.Entities;
using RenreRix.Data.ImportExport.Itr.v1;
using RenreRix.Data.ImportExport.Models;
using RenreRix.Data.Repositories;
using RenreRix.Data.Services;
using Xamarin.Essentials.Interfaces;

namespace RenreRix.Data.ImportExport
{
    /// <summary>
    /// Builds the ITR (inspection test record) of an inspection as HTML from the v1 templates and
    /// leaves the PDF rendering to the platform. Placeholders are "[name]": the ITR field ids of
    /// project, workpack and equipment, plus the section names the page templates use.
    /// </summary>
    public abstract class AItrBuilderService : AImportExport, IItrBuilderService
    {
        /// <summary>
        /// Six photos per gallery page, laid out two per table row, so three rows per page.
        /// </summary>
        private const int PhotosPerPage = 6;

        protected readonly ISettingService settingService;

        protected AItrBuilderService(IFileSystem fileSystem, IUnitOfWork uow, IAttachmentService attachmentService, IExcelService excelService, ISettingService settingService)
            : base(fileSystem, uow, attachmentService, excelService)
        {
            this.settingService = settingService;
        }

        public override string FolderName => "itr";

        public override string ExportFileName => "itr.pdf";

        /// <summary>
        /// The platform PDF renderer. It gets the full HTML document and its page count, which is 1
        /// plus the number of gallery pages.
        /// </summary>
        protected abstract Task<string> CreatePdfFileAsync(string pdfFileName, int pages, string htmlContent, CancellationToken cancellationToken = default);

        public async Task<string> CreatePdfReportAsync(Inspection inspection, UserDetails userDetails, bool premium, CancellationToken cancellationToken = default)
        {
            // The inspection's ParentId is used as the equipment id. The workpack and project then
            // come from that equipment's parents, and First throws if either is missing.
            var equipment = await uow.EquipmentRepository.GetByIdAsync(inspection.ParentId).ConfigureAwait(false);
            var parents = (await uow.GetParentsForEntityAsync(equipment).ConfigureAwait(false)).ToList();
            var workpack = parents.OfType<Workpack>().First();
            // The tree is built for this one workpack only. The equipment and inspection
            // containers are then looked up inside it.
            var projectContainer = await uow.BuildTreeAsync(parents.OfType<Project>().First(), new[] { workpack }, cancellationToken).ConfigureAwait(false);

            // The search runs over the flattened list because the equipment may be a
            // sub-equipment. First throws if the tree lacks the equipment or the inspection.
            var equipmentContainer = Flatten(projectContainer.WorkpackContainers.SelectMany(x => x.EquipmentContainers)).First(x => x.Equipment.Id == equipment.Id);
            var inspectionContainer = equipmentContainer.InspectionContainers.First(x => x.Inspection.Id == inspection.Id);

            // The single-report path makes sure the folder exists before rendering into it.
            Directory.CreateDirectory(FolderPath);
            return await CreatePdfReportAsync(projectContainer.Project, workpack, equipmentContainer, inspectionContainer, userDetails, premium, cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// One ITR per equipment and sub-equipment: its latest closed inspection.
        /// </summary>
        public async Task<string[]> CreatePdfReportsAsync(ProjectContainer projectContainer, IEnumerable<Workpack> workpacks, UserDetails userDetails, Action<string> reportSubStep,
            bool isPremium = true, CancellationToken cancellationToken = default)
        {
            // Cleanup runs once before the loop, not once per report, so every report of this call
            // is written after it.
            Cleanup();
            var files = new List<string>();
            foreach (var workpackContainer in projectContainer.WorkpackContainers)
            {
                foreach (var equipmentContainer in Flatten(workpackContainer.EquipmentContainers))
                {
                    cancellationToken.ThrowIfCancellationRequested();

                    // This uses the same rule as the EXVD row: the closed inspection with the
                    // latest UpdatedAt. Equipment without one is skipped, so the returned array
                    // can be shorter than the equipment list, or empty.
                    var latestInspection = equipmentContainer.InspectionContainers.Where(x => x.Inspection.State == InspectionState.ClosedLocal).OrderBy(x => x.Inspection.UpdatedAt).LastOrDefault();
                    if (latestInspection == null)
                        continue;

                    // Reports progress with the equipment's MergeId before its report is built. A
                    // null callback is allowed.
                    reportSubStep?.Invoke(equipmentContainer.Equipment.MergeId);
                    files.Add(await CreatePdfReportAsync(projectContainer.Project, workpackContainer.Workpack, equipmentContainer, latestInspection, userDetails, isPremium, cancellationToken).ConfigureAwait(false));
                }
            }

            return files.ToArray();
        }

        protected virtual async Task<string> CreatePdfReportAsync(Project project, Workpack workpack, EquipmentContainer equipmentContainer, InspectionContainer inspectionContainer,
            UserDetails userDetails, bool premium, CancellationToken cancellationToken)
        {
            var inspection = inspectionContainer.Inspection;
            // The record shows the equipment as it was inspected.
            var equipment = inspection.GetEquipment() ?? equipmentContainer.Equipment;
            // Answers are sorted by table, then letter, then order. This order carries into the
            // question groups, the fault numbering and the sequence of answer photos.
            var answers = inspectionContainer.InspectionAnswerContainers
                .Select(x => (Answer: x.InspectionAnswer, Question: x.InspectionAnswer.GetInspectionQuestion(), x.Attachments))
                .OrderBy(x => x.Question.TableReference).ThenBy(x => x.Question.TableLetterReference).ThenBy(x => x.Question.OrderId).ToList();

            var values = new Dictionary<string, string>();
            var fields = new StringBuilder();
            // Fields are collected from the project, workpack and equipment in that order. If a
            // field id appears on more than one of them, values keeps the last one.
            foreach (var entity in new BaseEntity[] { project, workpack, equipment })
            {
                var cells = new List<string>();
                foreach (var (attribute, value) in GetItrFields(entity))
                {
                    values[attribute.ItrField] = value;
                    // Motor (E-M-) and safety-barrier (E-SB-) fields stay out of the general table
                    // and only feed the dedicated templates below.
                    if (!attribute.ItrField.StartsWith("E-M-") && !attribute.ItrField.StartsWith("E-SB-"))
                        cells.Add($"<td colspan='20' class='highlight'>{WebUtility.HtmlEncode(attribute.Name)}</td><td colspan='30'>{value}</td>");
                }

                // Two fields go on each row, each 20 + 30 columns wide. An odd count pads the last
                // row with an empty 50-column cell: 5 cells give rows 1+2, 3+4 and 5+pad.
                for (var i = 0; i < cells.Count; i += 2)
                    fields.Append("<tr>").Append(cells[i]).Append(i + 1 < cells.Count ? cells[i + 1] : "<td colspan='50'></td>").Append("</tr>");
            }

            // V indexes values directly, so once a section below is triggered, every field id it
            // names must have been collected, or the lookup throws KeyNotFoundException.
            string V(string itrField) => values[itrField];
            // The motor block appears only when at least one E-M- value is non-empty; the
            // safety-barrier block below follows the same rule for E-SB-.
            if (values.Any(x => x.Key.StartsWith("E-M-") && x.Value != string.Empty))
            {
                fields.AppendFormat(ItrConstantsV1.MotorsHeaderTemplate, V("E-M-01"), V("E-M-02"), V("E-M-03"), V("E-M-04"), V("E-M-05"))
                    .AppendFormat(ItrConstantsV1.MotorsFooter1Template, V("E-M-06"), V("E-M-07"), V("E-M-08"))
                    .AppendFormat(ItrConstantsV1.MotorsFooter2Template, V("E-M-09"), V("E-M-10"), V("E-M-11"));
            }

            if (values.Any(x => x.Key.StartsWith("E-SB-") && x.Value != string.Empty))
            {
                fields.AppendFormat(ItrConstantsV1.SafetyBarrierFooter1Template, V("E-SB-01"), V("E-SB-02"), V("E-SB-03"))
                    .AppendFormat(ItrConstantsV1.SafetyBarrierFooter2Template, V("E-SB-04"), V("E-SB-05"), V("E-SB-06"))
                    .AppendFormat(ItrConstantsV1.SafetyBarrierFooter3Template, V("E-SB-07"), V("E-SB-08"), V("E-SB-09"));
            }

            var questions = new StringBuilder();
            // GroupBy keeps the groups in the order their header first appears in the sorted
            // answers.
            foreach (var group in answers.GroupBy(x => x.Question.QuestionGroupHeader))
            {
                questions.AppendFormat(ItrConstantsV1.QuestionHeaderTemplate, WebUtility.HtmlEncode(group.Key));
                foreach (var (answer, question, _) in group)
                {
                    // Puts an X in the column that matches the answer's result. Any other result
                    // leaves all three columns blank.
                    string Mark(InspectionResult result) => answer.InspectionResult == result ? "X" : string.Empty;
                    questions.AppendFormat(ItrConstantsV1.QuestionTemplate, WebUtility.HtmlEncode(question.TableLetterReference + question.TableReference), WebUtility.HtmlEncode(question.Question),
                        Mark(InspectionResult.Ok), Mark(InspectionResult.Failed), Mark(InspectionResult.NotApplicable), WebUtility.HtmlEncode(answer.Comment));
                }
            }

            var faults = new StringBuilder();
            // Failed answers become a numbered punch list starting at 1. When there are none,
            // FAULTS stays empty and its header is left out too.
            var failures = answers.Where(x => x.Answer.InspectionResult == InspectionResult.Failed).ToList();
            if (failures.Any())
            {
                faults.Append(ItrConstantsV1.PliHeaderTemplate);
                for (var i = 0; i < failures.Count; i++)
                    faults.AppendFormat(ItrConstantsV1.PliTemplate, i + 1, WebUtility.HtmlEncode($"{failures[i].Question.Question} {failures[i].Answer.Comment}"));
            }

            var subEquipment = new StringBuilder();
            // Only direct sub-equipment is listed; deeper levels are not walked here.
            if (equipmentContainer.SubEquipmentContainers.Any())
            {
                subEquipment.Append(ItrConstantsV1.SubEquipmentHeaderTemplate);
                foreach (var sub in equipmentContainer.SubEquipmentContainers.Select(x => x.Equipment))
                {
                    // The array is built as object[] so it goes to AppendFormat as the argument
                    // list. String items are HTML-encoded, other values are formatted by
                    // AppendFormat, and the two ambient temperatures are joined with " / ".
                    subEquipment.AppendFormat(ItrConstantsV1.SubEquipmentTemplate, new object[] { sub.MergeId, sub.Manufacturer, sub.ModelType, sub.SerialBatchNo, sub.ExCertificateNo, sub.ProtectionTechnique,
                        FormatValue(sub.EquipmentGasGroup), FormatValue(sub.EquipmentTemperatureRating), $"{sub.AmbientTemperatureMin} / {sub.AmbientTemperatureMax}", sub.IpRatings }
                        .Select(x => x is string text ? WebUtility.HtmlEncode(text) : x).ToArray());
                }
            }

            // Equipment photos come first, then answer photos in answer order. HasFlag also picks
            // up attachments whose type combines Photo with other flags.
            var photos = equipmentContainer.Attachments.Concat(answers.SelectMany(x => x.Attachments)).Where(x => x.Type.HasFlag(AttachmentType.Photo)).ToList();
            // This is ceiling division: 0 photos give 0 gallery pages, 6 give 1, and 7 give 2.
            var galleryPageCount = (photos.Count + PhotosPerPage - 1) / PhotosPerPage;

            values["LOGO"] = GetLogoSource(settingService);
            values["DATE"] = inspection.UpdatedAt.ToString("yyyy-MM-dd");
            // The first page plus the gallery pages. The same total goes to CreatePdfFileAsync.
            values["PAGES"] = (1 + galleryPageCount).ToString();
            values["RESULT"] = FormatValue(inspection.Result);
            values["FIELDS"] = fields.ToString();
            values["QUESTIONS"] = questions.ToString();
            values["FAULTS"] = faults.ToString();
            values["SUBEQUIPMENT"] = subEquipment.ToString();
            values["INSPECTOR"] = WebUtility.HtmlEncode($"{userDetails?.FirstName} {userDetails?.LastName}");
            values["COMPANY"] = WebUtility.HtmlEncode(userDetails?.Company);
            // The stored signature is embedded as a base64 PNG data URL, and left out when it is
            // unset.
            values["SIGNATURE"] = string.IsNullOrEmpty(settingService.Signature) ? string.Empty : $"<img src='data:image/png;base64,{settingService.Signature}' style='max-height: 2cm;' />";

            // The first page is filled with every collected value, so ITR field ids work as
            // placeholders there too.
            var pages = new StringBuilder(Fill(ItrConstantsV1.PageTemplate.GetEmbeddedResourceFromResourcesAsString(), values));
            for (var page = 0; page < galleryPageCount; page++)
            {
                var cells = new List<string>();
                foreach (var photo in photos.Skip(page * PhotosPerPage).Take(PhotosPerPage))
                {
                    // Each photo is read fully into memory and embedded as base64, so the HTML
                    // grows with the total size of the photos.
                    using (var stream = await attachmentService.OpenStreamAsync(photo).ConfigureAwait(false))
                    using (var memoryStream = new MemoryStream())
                    {
                        await stream.CopyToAsync(memoryStream, cancellationToken).ConfigureAwait(false);
                        cells.Add(string.Format(ItrConstantsV1.PhotoTemplate, Convert.ToBase64String(memoryStream.ToArray())));
                    }
                }

                // An even index opens a row, and an odd index or the last photo closes it, so 3
                // photos give one row with photos 1 and 2 and a second row with photo 3. PHOTOS is
                // overwritten for each page, and the gallery template is filled with all values
                // again.
                values["PHOTOS"] = string.Concat(cells.Select((x, i) => (i % 2 == 0 ? "<tr>" : string.Empty) + x + (i % 2 == 1 || i == cells.Count - 1 ? "</tr>" : string.Empty)));
                pages.Append(Fill(ItrConstantsV1.GalleryPageTemplate.GetEmbeddedResourceFromResourcesAsString(), values));
            }

            // The outer template only receives the watermark and the joined pages; the page-level
            // placeholders were already replaced.
            var document = Fill(ItrConstantsV1.DocumentTemplate.GetEmbeddedResourceFromResourcesAsString(), new Dictionary<string, string>
            {
                ["WATERMARK"] = GetWatermarkStyle(premium),
                ["PAGES"] = pages.ToString()
            });

            // Characters that are invalid in file names are removed by splitting on them and
            // joining the pieces. For example, MergeId "EQ/01" gives "ITR_EQ01_" followed by the
            // yyyyMMdd-HHmmss time of the inspection's last update.
            var pdfFileName = Path.Combine(FolderPath, string.Concat($"ITR_{equipment.MergeId}_{inspection.UpdatedAt:yyyyMMdd-HHmmss}.pdf".Split(Path.GetInvalidFileNameChars())));
            return await CreatePdfFileAsync(pdfFileName, 1 + galleryPageCount, document, cancellationToken).ConfigureAwait(false);
        }

        internal static IEnumerable<EquipmentContainer> Flatten(IEnumerable<EquipmentContainer> equipmentContainers)
        {
            // Depth-first, with each parent before its own sub-equipment: A with subs B (which has
            // C) and D yields A, B, C, D.
            return equipmentContainers.SelectMany(x => new[] { x }.Concat(Flatten(x.SubEquipmentContainers)));
        }

        protected static IEnumerable<(ITRFieldAttribute Attribute, string Value)> GetItrFields(BaseEntity entity)
        {
            // Takes only public properties whose ITRFieldAttribute has an ItrField set and is not
            // an attachment field. They are ordered by the attribute's OrderId, with their values
            // already formatted.
            return entity.GetType().GetProperties()
                .Select(x => (Attribute: x.GetCustomAttribute<ITRFieldAttribute>(), Property: x))
                .Where(x => x.Attribute?.ItrField != null && x.Attribute.FieldType != ITRFieldType.Attachment)
                .OrderBy(x => x.Attribute.OrderId)
                .Select(x => (x.Attribute, FormatValue(x.Property.GetValue(entity))));
        }

        /// <summary>
        /// HTML-encoded display text: unset enums and nulls are blank, enums show their Display name.
        /// </summary>
        protected static string FormatValue(object value)
        {
            // Case order matters: null first, DateTime as a date only, bool as Yes or No, then
            // enums, and everything else through ToString.
            switch (value)
            {
                case null:
                    return string.Empty;
                case DateTime date:
                    return date.ToString("yyyy-MM-dd");
                case bool flag:
                    return flag ? "Yes" : "No";
                case Enum enumValue:
                    var display = enumValue.GetDisplayAttribute();
                    // A zero enum value prints blank. Otherwise it uses the Display Name, then the
                    // Description, then the enum text, so a combined flags value with no field of
                    // its own prints like "Ex_d, Ex_e".
                    return Convert.ToInt64(enumValue) == 0 ? string.Empty : WebUtility.HtmlEncode(display?.Name ?? display?.Description ?? enumValue.ToString());
                default:
                    return WebUtility.HtmlEncode(value.ToString());
            }
        }

        internal static string Fill(string template, IDictionary<string, string> values)
        {
            // Replaces "[key]" for each entry in turn over the whole text. Placeholders without an
            // entry stay, and a value that contains another "[key]" can be replaced by a later
            // entry.
            return values.Aggregate(template, (text, x) => text.Replace("[" + x.Key + "]", x.Value));
        }

        /// <summary>
        /// The company logo from the settings (base64 PNG), else the product logo.
        /// </summary>
        internal static string GetLogoSource(ISettingService settingService)
        {
            // A custom logo is taken as base64 PNG text. The fallback SVG resource is encoded as
            // UTF-8 and then base64.
            return string.IsNullOrEmpty(settingService.CompanyLogo)
                ? "data:image/svg+xml;base64," + Convert.ToBase64String(Encoding.UTF8.GetBytes(ItrConstantsV1.LogoResourceName.GetEmbeddedResourceFromResourcesAsString()))
                : "data:image/png;base64," + settingService.CompanyLogo;
        }

        /// <summary>
        /// The watermark marks documents made without a subscription.
        /// </summary>
        internal static string GetWatermarkStyle(bool premium)
        {
            // Premium documents get an empty style and so no background image.
            if (premium)
                return string.Empty;

            using (var stream = ItrConstantsV1.WaterMarkResourceName.GetEmbeddedResourceFromResourcesAsStream())
            {
                // The cast requires the resource stream to be a MemoryStream; any other stream
                // type throws InvalidCastException.
                return "background-image: url('data:image/png;base64," + Convert.ToBase64String(((MemoryStream)stream).ToArray()) + "');";
            }
        }
    }
}
