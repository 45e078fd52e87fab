/*
 * Exports a project as a zip and merges such a zip back into the database. Export calls Cleanup,
 * builds the container tree while preparing attachments, writes the Excel sheets, copies ITR PDFs
 * into FolderPath if asked, and calls ZipContentOfFolder with a path in RootFolderPath. Import
 * calls Cleanup, extracts the zip into FolderPath, reads project.json into a ProjectContainer and
 * walks it top-down: project, workpacks, equipment trees, inspections and answers. Each entity is
 * merged only after its parent, because the child's ParentId is set from the parent's Id as the
 * parent's merge left it. Attachment files are then taken from the extracted folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using RenreRix.Data.Azure.Entities;
using RenreRix.Data.Entities;
using RenreRix.Data.ImportExport.Models;
using RenreRix.Data.Repositories;
using RenreRix.Data.Services;
using MvvmCross;
using MvvmCross.Localization;
using Newtonsoft.Json;
using Xamarin.Essentials.Interfaces;

namespace RenreRix.Data.ImportExport
{
    /// <summary>
    /// Project zip export and import, and the Excel template. The zip holds project.json, the
    /// attachment files and the two sheets (premium), and the ITR documents when asked for.
    /// </summary>
    public class ProjectImportExportService : AImportExport, IProjectImportExportService
    {
        /// <summary>
        /// The four dependencies go to the base class; this class reaches them through its members
        /// uow, attachmentService and excelService.
        /// </summary>
        public ProjectImportExportService(IFileSystem fileSystem, IUnitOfWork uow, IAttachmentService attachmentService, IExcelService excelService)
            : base(fileSystem, uow, attachmentService, excelService)
        {
        }

        public override string FolderName => "project_export";

        /// <summary>
        /// The export zip is created under this name in RootFolderPath, and that path is what the
        /// export returns.
        /// </summary>
        public override string ExportFileName => "project.zip";

        /// <summary>
        /// The sheet holds only the two header rows of the Ex register export.
        /// </summary>
        public async Task<string> CreateExcelTemplateAsync(CancellationToken cancellationToken = default)
        {
            var filePath = Path.Combine(RootFolderPath, "template.xlsx");
            // File.Create overwrites an earlier template, and the stream is closed before the path
            // is returned, so the caller gets a complete file.
            using (var stream = File.Create(filePath))
            {
                await excelService.ExportAsync(new Project(), new List<Workpack>(), stream, cancellationToken).ConfigureAwait(false);
            }

            return filePath;
        }

        /// <summary>
        /// The zip is written beside the working folder, so it outlives this service.
        /// </summary>
        public async Task<string> ExportProjectAsync(Project project, IEnumerable<Workpack> workpacks, UserDetails userDetails, ExportOptions options,
            IProgress<string> progressReport, CancellationToken cancellationToken)
        {
            // Text lookups go through the MvvmCross IoC container at call time rather than through
            // the constructor.
            var textProvider = Mvx.IoCProvider.Resolve<IMvxTextProvider>();
            // Null-safe reporter: when there is no progress object, the steps run silently.
            void ReportSubStep(string text) => progressReport?.Report(text);

            ReportSubStep(textProvider.GetText(null, null, "progress_cleanup"));
            Cleanup();

            ReportSubStep(textProvider.GetText(null, null, "progress_preparing_attachments"));
            // The returned tree is used only by the ITR step below, yet it is built even when that
            // step is skipped.
            var projectContainer = await BuildTreeAndCopyAttachmentFilesAsync(project, workpacks, cancellationToken, options.IsPremiumUser).ConfigureAwait(false);

            ReportSubStep(textProvider.GetText(null, null, "progress_preparing_xlsxs"));
            await CreateExRegistrationAndPucnhlistAsync(project, workpacks, ReportSubStep, options.IsPremiumUser, cancellationToken).ConfigureAwait(false);

            if (options.GenerateItrDocuments)
            {
                ReportSubStep(textProvider.GetText(null, null, "progress_preparing_itrs"));
                // Copying has to finish inside this block, while the builder still owns its files.
                using (var itrBuilderService = Mvx.IoCProvider.Resolve<IItrBuilderService>())
                {
                    var itrFiles = await itrBuilderService.CreatePdfReportsAsync(projectContainer, workpacks, userDetails, ReportSubStep, options.IsPremiumUser, cancellationToken).ConfigureAwait(false);
                    // The builder deletes its own folder when disposed.
                    foreach (var itrFile in itrFiles)
                    {
                        // Files land in FolderPath under their own names; overwrite is on, so two
                        // reports with one file name leave only the last.
                        File.Copy(itrFile, Path.Combine(FolderPath, Path.GetFileName(itrFile)), true);
                    }
                }
            }

            // No token reaches the zip step, so this is the last point where cancellation stops an
            // export.
            cancellationToken.ThrowIfCancellationRequested();
            ReportSubStep(textProvider.GetText(null, null, "progress_preparing_zip"));
            // RootFolderPath rather than FolderPath, which holds the files that go into the zip.
            var zipFilePath = Path.Combine(RootFolderPath, ExportFileName);
            ZipContentOfFolder(zipFilePath);
            return zipFilePath;
        }

        /// <summary>
        /// Merges every entity of the zip into the database: rows found by their merge keys are
        /// updated, the others inserted, and each child is moved under its merged parent.
        /// </summary>
        public async Task<Project> ImportProjectAsync(Stream stream, ProjectImportStatisticsContainer stats, IProgress<string> progressReport, CancellationToken cancellationToken)
        {
            var textProvider = Mvx.IoCProvider.Resolve<IMvxTextProvider>();

            progressReport?.Report(textProvider.GetText(null, null, "progress_cleanup"));
            Cleanup();
            // Without leaveOpen, disposing the archive also disposes the caller's stream.
            using (var archive = new ZipArchive(stream, ZipArchiveMode.Read))
            {
                // This overload throws an IOException when a file it would write already exists in
                // FolderPath.
                archive.ExtractToDirectory(FolderPath);
            }

            // The whole tree comes from this single JSON file; if the file is missing or
            // unreadable, the import fails before anything is merged.
            var projectContainer = JsonConvert.DeserializeObject<ProjectContainer>(File.ReadAllText(Path.Combine(FolderPath, projectJsonFileName)));

            progressReport?.Report(textProvider.GetText(null, null, "progress_merge_projects"));
            var project = projectContainer.Project;
            // True counts as a newly inserted project, false as one merged into an existing row.
            if (await uow.ProjectRepository.MergeAsync(project).ConfigureAwait(false))
                stats.ImportedProjects++;
            else
                stats.MergedProjects++;
            // Called after the merge, so questions and attachments attach to project.Id as the
            // merge left it.
            await MergeQuestionsAndAttachmentsAsync(project, projectContainer.Questions, projectContainer.Attachments).ConfigureAwait(false);

            progressReport?.Report(textProvider.GetText(null, null, "progress_merge_workpacks"));
            foreach (var workpackContainer in projectContainer.WorkpackContainers)
            {
                // Checked once per workpack and once per equipment; nothing merged before a
                // cancellation is undone here.
                cancellationToken.ThrowIfCancellationRequested();

                var workpack = workpackContainer.Workpack;
                progressReport?.Report(textProvider.GetText(null, null, "progress_merge_workpack", workpack.MergeId));
                // Set from the merged project's Id, so the workpack follows the project even onto
                // an existing row.
                workpack.ParentId = project.Id;
                if (await uow.WorkpackRepository.MergeAsync(workpack).ConfigureAwait(false))
                    stats.ImportedWorkpacks++;
                else
                    stats.MergedWorkpacks++;
                await MergeQuestionsAndAttachmentsAsync(workpack, workpackContainer.Questions, workpackContainer.Attachments).ConfigureAwait(false);

                foreach (var equipmentContainer in workpackContainer.EquipmentContainers)
                {
                    await MergeEquipmentAsync(equipmentContainer, workpack.Id, stats, cancellationToken).ConfigureAwait(false);
                }
            }

            return project;
        }

        /// <summary>
        /// Merges one equipment with its questions and attachments, then its inspections and their
        /// answers, then recurses into the sub-equipment with this equipment's Id as parent, so the
        /// depth follows the JSON tree.
        /// </summary>
        protected virtual async Task MergeEquipmentAsync(EquipmentContainer equipmentContainer, string parentId, ProjectImportStatisticsContainer stats, CancellationToken cancellationToken)
        {
            cancellationToken.ThrowIfCancellationRequested();

            var equipment = equipmentContainer.Equipment;
            equipment.ParentId = parentId;
            if (await uow.EquipmentRepository.MergeAsync(equipment).ConfigureAwait(false))
                stats.ImportedEquipments++;
            else
                stats.MergedEquipments++;
            await MergeQuestionsAndAttachmentsAsync(equipment, equipmentContainer.Questions, equipmentContainer.Attachments).ConfigureAwait(false);

            foreach (var inspectionContainer in equipmentContainer.InspectionContainers)
            {
                var inspection = inspectionContainer.Inspection;
                inspection.ParentId = equipment.Id;
                // Only new inspections are counted; the statistics have no field for merged
                // inspections.
                if (await uow.InspectionRepository.MergeAsync(inspection).ConfigureAwait(false))
                    stats.ImportedInspections++;

                foreach (var answerContainer in inspectionContainer.InspectionAnswerContainers)
                {
                    // Answers are re-parented to the merged inspection and are not counted.
                    answerContainer.InspectionAnswer.ParentId = inspection.Id;
                    await uow.InspectionAnswerRepository.MergeAsync(answerContainer.InspectionAnswer).ConfigureAwait(false);
                    // Answers have no custom questions, so an empty sequence is passed and only
                    // the attachments merge.
                    await MergeQuestionsAndAttachmentsAsync(answerContainer.InspectionAnswer, Enumerable.Empty<InspectionQuestion>(), answerContainer.Attachments).ConfigureAwait(false);
                }
            }

            foreach (var subEquipmentContainer in equipmentContainer.SubEquipmentContainers)
            {
                await MergeEquipmentAsync(subEquipmentContainer, equipment.Id, stats, cancellationToken).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Each question takes entity.Id as parent and is merged one at a time; attachments go to
        /// the attachment service with FolderPath, where the zip was extracted. Empty sequences do
        /// nothing.
        /// </summary>
        protected virtual async Task MergeQuestionsAndAttachmentsAsync(BaseEntity entity, IEnumerable<InspectionQuestion> questions, IEnumerable<Attachment> attachments)
        {
            foreach (var question in questions)
            {
                question.ParentId = entity.Id;
                await uow.InspectionQuestionRepository.MergeAsync(question).ConfigureAwait(false);
            }

            foreach (var attachment in attachments)
            {
                await attachmentService.MergeAsync(entity, attachment, FolderPath).ConfigureAwait(false);
            }
        }
    }
}
