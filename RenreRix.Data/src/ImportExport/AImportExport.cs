/*
 * Stages project export files in a working folder under app data, one per subclass, and can pack
 * that folder into a zip. The estimate path empties the folder and sums the project's media size.
 * It then builds the project tree through the unit of work and, for premium, copies every
 * attachment and writes the tree as project.json beside them. The Excel registers go into the same
 * folder. Files are opened with CreateNew, so Cleanup must empty the folder first; Dispose
 * releases the Excel service and unit of work and empties the folder again.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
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
    public abstract class AImportExport
    {
        /// <summary>
        /// Stored at the top level of the folder, so the zip holds it as a plain entry beside the
        /// attachments.
        /// </summary>
        public const string projectJsonFileName = "project.json";

        protected readonly IFileSystem fileSystem;
        protected readonly IAttachmentService attachmentService;
        protected IExcelService excelService;
        protected IUnitOfWork uow;

        /// <summary>
        /// Set by Dispose(bool) so that a second call does nothing.
        /// </summary>
        protected bool disposed;

        public AImportExport(IFileSystem fileSystem, IUnitOfWork uow, IAttachmentService attachmentService, IExcelService excelService)
        {
            this.uow = uow;
            this.attachmentService = attachmentService;
            this.fileSystem = fileSystem;
            this.excelService = excelService;
        }

        public abstract string FolderName { get; }

        public abstract string ExportFileName { get; }

        /// <summary>
        /// Virtual so a subclass can stage somewhere else; FolderPath appends FolderName to it.
        /// </summary>
        public virtual string RootFolderPath => fileSystem.AppDataDirectory;

        public string FolderPath => Path.Combine(RootFolderPath, FolderName);

        /// <summary>
        /// Also stages real files: premium runs copy attachments and write project.json. Example:
        /// 5,000,000 bytes of media and 3 workpacks with 4 equipment each give 5,000,000 + 12 ×
        /// Constants.EstimatedItrSize.
        /// </summary>
        public async Task<long> CalculateEstimatedZipSizeAsync(Project project, IEnumerable<Workpack> workpacks, bool premium, CancellationToken cancellationToken)
        {
            Cleanup();
            var totalProjectMediaSize = await attachmentService.GetMediaContentSize(project).ConfigureAwait(false);
            var projectContainer = await BuildTreeAndCopyAttachmentFilesAsync(project, workpacks, cancellationToken, premium).ConfigureAwait(false);
            // Flattens equipment across all workpacks before counting.
            var totalEquipmentCount = projectContainer.WorkpackContainers.SelectMany(x => x.EquipmentContainers).ToList().Count;
            return totalProjectMediaSize + totalEquipmentCount * Constants.EstimatedItrSize;
        }

        /// <summary>
        /// Both files use CreateNew, so this throws if either already exists; FolderPath must exist
        /// first, which Cleanup ensures.
        /// </summary>
        protected virtual async Task CreateExRegistrationAndPucnhlistAsync(Project project, IEnumerable<Workpack> workpacks, Action<string> reportSubStep, bool isPremium = true,
            CancellationToken cancellationToken = default)
        {
            if (!isPremium)
            {
                return;
            }

            // Resolved from the MvvmCross container at call time, not injected.
            var textProvider = Mvx.IoCProvider.Resolve<IMvxTextProvider>();
            string exregistrationPath = Path.Combine(FolderPath, "exregister.xlsx");
            using (FileStream excelStream = File.Open(exregistrationPath, FileMode.CreateNew))
            {
                // Progress is reported before each export starts, not after it finishes.
                reportSubStep?.Invoke(textProvider.GetText(null, null, "progress_creating_exregister"));
                await excelService.ExportAsync(project, workpacks, excelStream, cancellationToken).ConfigureAwait(false);
            }

            string punchlistPath = Path.Combine(FolderPath, "punchlist.xlsx");
            using (FileStream excelStream = File.Open(punchlistPath, FileMode.CreateNew))
            {
                reportSubStep?.Invoke(textProvider.GetText(null, null, "progress_creating_punchlist"));
                await excelService.ExportPunchListAsync(project, workpacks, excelStream, cancellationToken).ConfigureAwait(false);
            }
        }

        protected virtual Task CleanupOrphanedEntitiesAsync(CancellationToken cancellationToken)
        {
            return attachmentService?.CleanupOrphanedEntitiesAsync(cancellationToken);
        }

        protected virtual async Task<ProjectContainer> BuildTreeAndCopyAttachmentFilesAsync(Project project, IEnumerable<Workpack> workpacks,
            CancellationToken cancellationToken, bool isPremium = true)
        {
            // The tree is always built; only premium runs go on to copy files and write JSON.
            var projectContainer = await uow.BuildTreeAsync(project, workpacks, cancellationToken).ConfigureAwait(false);
            if (!isPremium)
            {
                return projectContainer;
            }

            await CopyAttachmentFilesAsync(projectContainer.GetAllAttachmentsRecursive(), cancellationToken);

            string jsonFilePath = Path.Combine(FolderPath, projectJsonFileName);
            // Serialized only after every attachment copied, so the JSON appears only after a full
            // copy.
            string jsonContent = JsonConvert.SerializeObject(projectContainer);
            File.WriteAllText(jsonFilePath, jsonContent);
            return projectContainer;
        }

        protected virtual async Task CopyAttachmentFilesAsync(IEnumerable<Attachment> attachments, CancellationToken cancellationToken)
        {
            // The token is checked once, before any copy; the loop does not check it again.
            cancellationToken.ThrowIfCancellationRequested();

            foreach (var attachment in attachments)
            {
                // Only the file name is kept, so all attachments land flat in the folder; two
                // sharing a name make CreateNew throw on the second.
                string destinationFilePath = Path.Combine(FolderPath, Path.GetFileName(attachmentService.GetAbsolutePath(attachment)));
                using (var attachmentContentStream = await attachmentService.OpenStreamAsync(attachment))
                using (var destinationFileStream = File.Open(destinationFilePath, FileMode.CreateNew))
                {
                    attachmentContentStream.CopyTo(destinationFileStream);
                }
            }
        }

        /// <summary>
        /// FileMode.Create replaces any existing zip. Only the top-level files of FolderPath are
        /// added, each under its bare file name.
        /// </summary>
        protected virtual void ZipContentOfFolder(string zipFilePath)
        {
            using (var zipToComplete = new FileStream(zipFilePath, FileMode.Create))
            using (var archive = new ZipArchive(zipToComplete, ZipArchiveMode.Create))
            {
                var projectFiles = Directory.GetFiles(FolderPath);
                foreach (var projectFile in projectFiles)
                {
                    using (var entryStream = archive.CreateEntry(Path.GetFileName(projectFile)).Open())
                    using (var fileToUpload = File.Open(projectFile, FileMode.Open))
                    {
                        fileToUpload.CopyTo(entryStream);
                    }
                }
            }
        }

        /// <summary>
        /// Recursive delete then create leaves FolderPath existing and empty, which the CreateNew
        /// opens depend on.
        /// </summary>
        protected virtual void Cleanup()
        {
            if (Directory.Exists(FolderPath))
            {
                Directory.Delete(FolderPath, true);
            }

            Directory.CreateDirectory(FolderPath);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// From the finalizer (disposing false) only the flag is set; services are released and the
        /// folder wiped only on explicit disposal.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposed)
            {
                if (disposing)
                {
                    excelService?.Dispose();
                    // Fields are nulled after disposal so the null-conditional calls skip them on
                    // any later pass.
                    uow?.Dispose();
                    uow = null;
                    excelService = null;
                    Cleanup();
                }

                disposed = true;
            }
        }

        ~AImportExport()
        {
            Dispose(false);
        }
    }
}
