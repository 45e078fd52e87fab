/*
 * Manages attachment files on disk together with their database rows. A new attachment follows one
 * path: CreateAttachment builds the row object and makes the folder, the file is written to
 * GetAbsolutePath, and SaveNewAsync then hashes it, may add a thumbnail, and inserts the row. The
 * file must be in place before SaveNewAsync, because both the hash and the thumbnail read it.
 * Deleting goes the other way, removing the row first and then both files. The size methods sum
 * the lengths of the files that belong to every attachment in a project tree.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using RenreRix.Data.Entities;
using RenreRix.Data.Repositories;
using MvvmCross;
using Xamarin.Essentials.Interfaces;

namespace RenreRix.Data.Services
{
    /// <summary>
    /// Keeps attachment files in {AppDataDirectory}/attachments, named by the attachment's MergeId,
    /// so a file keeps its name when the attachment moves to another device. A shared singleton:
    /// repositories are resolved per call.
    /// </summary>
    public class AttachmentService : IAttachmentService
    {
        protected readonly IFileSystem fileSystem;
        protected readonly IPhotoService photoService;

        public AttachmentService(IFileSystem fileSystem, IPhotoService photoService)
        {
            this.fileSystem = fileSystem;
            this.photoService = photoService;
        }

        /// <summary>
        /// The folder is not created here. CreateAttachment, CopyAttachmentAsync and MergeAsync
        /// create it before they write, since copying into a missing directory throws.
        /// </summary>
        protected string AttachmentsFolder => Path.Combine(fileSystem.AppDataDirectory, "attachments");

        /// <summary>
        /// The extension comes from OriginFileName, so MergeId "m1" with "scan.pdf" gives
        /// attachments/m1.pdf. A name without an extension gives a file without one.
        /// </summary>
        public string GetAbsolutePath(Attachment attachment) => Path.Combine(AttachmentsFolder, attachment.MergeId + Path.GetExtension(attachment.OriginFileName));

        /// <summary>
        /// Keeps the main file's extension, so "m1" with "scan.jpg" gives m1_thumb.jpg. The path
        /// exists for every attachment, but a file is written there only for photo types.
        /// </summary>
        public string GetAbsoluteThumbnailPath(Attachment attachment) => Path.Combine(AttachmentsFolder, attachment.MergeId + "_thumb" + Path.GetExtension(attachment.OriginFileName));

        /// <summary>
        /// The stream is opened synchronously and belongs to the caller, who must dispose it. A
        /// missing file throws here and not in the awaited task.
        /// </summary>
        public Task<Stream> OpenStreamAsync(Attachment attachment) => Task.FromResult<Stream>(File.OpenRead(GetAbsolutePath(attachment)));

        public async Task<Attachment> GetAttachmentByIdAsync(string attachmentId)
        {
            // The repository is resolved for each call and disposed by the using. The await inside
            // it keeps the repository alive until the query has finished.
            using (var repository = Mvx.IoCProvider.Resolve<IAttachmentRepository>())
            {
                return await repository.GetByIdAsync(attachmentId).ConfigureAwait(false);
            }
        }

        public async Task<IEnumerable<Attachment>> GetAttachmentByParentIdAsync(string parentId)
        {
            using (var repository = Mvx.IoCProvider.Resolve<IAttachmentRepository>())
            {
                return await repository.GetByParentIdAsync(parentId).ConfigureAwait(false);
            }
        }

        public async Task<IEnumerable<Attachment>> GetCompetencesAsync()
        {
            using (var repository = Mvx.IoCProvider.Resolve<IAttachmentRepository>())
            {
                return await repository.GetAsync(RepositoryExtensions.CreateCompetenceAttachmentFilter()).ConfigureAwait(false);
            }
        }

        public async Task DeleteByIdAsync(string attachmentId)
        {
            using (var repository = Mvx.IoCProvider.Resolve<IAttachmentRepository>())
            {
                // DeleteAsync gets whatever GetByIdAsync returned, and the files are removed only
                // after the row is gone.
                var attachment = await repository.GetByIdAsync(attachmentId).ConfigureAwait(false);
                await repository.DeleteAsync(attachment).ConfigureAwait(false);
                DeleteFiles(attachment);
            }
        }

        public async Task<Attachment> AddFileAsync(string fileAbsolutePath, string parentId, AttachmentType type, string userId)
        {
            // The attachment is built first because the target path depends on its MergeId and
            // OriginFileName.
            var attachment = CreateAttachment(Path.GetFileName(fileAbsolutePath), parentId, type, userId);
            // File.Copy without overwrite throws when the target file already exists, and the row
            // is then never inserted.
            File.Copy(fileAbsolutePath, GetAbsolutePath(attachment));
            return await SaveNewAsync(attachment).ConfigureAwait(false);
        }

        public async Task<Attachment> TakeAndSavePhotoAsync(IProgress<string> progressReport, string parentId, string userId, AttachmentType type = AttachmentType.Photo)
        {
            // The name is formed from the UTC clock down to milliseconds. For the stored path only
            // its .jpg extension matters, since files are named by MergeId.
            var attachment = CreateAttachment($"{DateTime.UtcNow:yyyyMMdd-HHmmss-fff}.jpg", parentId, type, userId);
            await photoService.TakeAndSavePhotoAsync(progressReport, GetAbsolutePath(attachment), GetAbsoluteThumbnailPath(attachment)).ConfigureAwait(false);
            // The photo service has already written the thumbnail, so SaveNewAsync is told not to
            // make another.
            return await SaveNewAsync(attachment, false).ConfigureAwait(false);
        }

        public async Task<Attachment> PickAndSavePhotoAsync(IProgress<string> progressReport, string parentId, string userId, AttachmentType type = AttachmentType.Photo)
        {
            var attachment = CreateAttachment($"{DateTime.UtcNow:yyyyMMdd-HHmmss-fff}.jpg", parentId, type, userId);
            await photoService.PickAndSavePhotoAsync(progressReport, GetAbsolutePath(attachment), GetAbsoluteThumbnailPath(attachment)).ConfigureAwait(false);
            return await SaveNewAsync(attachment, false).ConfigureAwait(false);
        }

        public async Task<Attachment> CopyAttachmentAsync(Attachment attachment, BaseEntity destinationEntity)
        {
            // The copy constructor gives a new MergeId, so the copy gets files of its own.
            var copy = new Attachment(attachment) { Id = Guid.NewGuid().ToString(), ParentId = destinationEntity.Id };
            Directory.CreateDirectory(AttachmentsFolder);
            File.Copy(GetAbsolutePath(attachment), GetAbsolutePath(copy));
            // Only attachments that have a thumbnail get one copied, which is in practice photo
            // types.
            if (File.Exists(GetAbsoluteThumbnailPath(attachment)))
            {
                File.Copy(GetAbsoluteThumbnailPath(attachment), GetAbsoluteThumbnailPath(copy));
            }

            return await SaveNewAsync(copy, false).ConfigureAwait(false);
        }

        public async Task CopyAttachmentsAsync(BaseEntity sourceEntity, BaseEntity destinationEntity)
        {
            // Attachments are copied one after another. If one fails the loop stops, and the
            // copies saved before it stay.
            foreach (var attachment in await GetAttachmentByParentIdAsync(sourceEntity.Id).ConfigureAwait(false))
            {
                await CopyAttachmentAsync(attachment, destinationEntity).ConfigureAwait(false);
            }
        }

        public async Task<long> GetMediaContentSize(Project project)
        {
            using (var uow = Mvx.IoCProvider.Resolve<IUnitOfWork>())
            {
                var workpacks = await uow.WorkpackRepository.GetAsync(x => x.ParentId == project.Id).ConfigureAwait(false);
                var tree = await uow.BuildTreeAsync(project, workpacks).ConfigureAwait(false);
                // The tree is built from all of the project's workpacks, so the attachments of the
                // whole project are counted.
                return GetSize(tree.GetAllAttachmentsRecursive());
            }
        }

        public async Task<long> GetMediaContentSize(Workpack workpack)
        {
            using (var uow = Mvx.IoCProvider.Resolve<IUnitOfWork>())
            {
                var project = await uow.ProjectRepository.GetByIdAsync(workpack.ParentId).ConfigureAwait(false);
                var tree = await uow.BuildTreeAsync(project, new[] { workpack }).ConfigureAwait(false);
                // Unlike the project overload, only the workpack containers are walked, so
                // attachments reached only from elsewhere in the tree are not counted.
                return GetSize(tree.WorkpackContainers.SelectMany(x => x.GetAllAttachmentsRecursive()));
            }
        }

        /// <summary>
        /// Deletes the attachments, with their files, whose owning project, workpack, equipment,
        /// inspection or answer no longer exists. Competences belong to the user and stay.
        /// </summary>
        public async Task CleanupOrphanedEntitiesAsync(CancellationToken cancellationToken)
        {
            using (var uow = Mvx.IoCProvider.Resolve<IUnitOfWork>())
            {
                // Collects the id of every possible owner into one set, so the filter below checks
                // each ParentId with a constant-time lookup.
                var ids = new HashSet<string>((await uow.ProjectRepository.GetAsync().ConfigureAwait(false)).Select(x => x.Id));
                ids.UnionWith((await uow.WorkpackRepository.GetAsync().ConfigureAwait(false)).Select(x => x.Id));
                ids.UnionWith((await uow.EquipmentRepository.GetAsync().ConfigureAwait(false)).Select(x => x.Id));
                ids.UnionWith((await uow.InspectionRepository.GetAsync().ConfigureAwait(false)).Select(x => x.Id));
                ids.UnionWith((await uow.InspectionAnswerRepository.GetAsync().ConfigureAwait(false)).Select(x => x.Id));

                // The filter is an expression meant for repository queries. Compiling it makes a
                // delegate that can run on the attachments already in memory.
                var isCompetence = RepositoryExtensions.CreateCompetenceAttachmentFilter().Compile();
                var attachments = await uow.AttachmentRepository.GetAsync().ConfigureAwait(false);
                // ToList takes a snapshot before any rows are deleted. Cancellation is checked
                // before each delete, and attachments already removed stay removed.
                foreach (var attachment in attachments.Where(x => !ids.Contains(x.ParentId) && !isCompetence(x)).ToList())
                {
                    cancellationToken.ThrowIfCancellationRequested();

                    await uow.AttachmentRepository.DeleteAsync(attachment).ConfigureAwait(false);
                    DeleteFiles(attachment);
                }
            }
        }

        /// <summary>
        /// Brings an attachment of an imported entity in: the file comes from sourceFolder, the row
        /// is matched by MergeId, so a second import updates instead of adding.
        /// </summary>
        public async Task MergeAsync(BaseEntity entity, Attachment attachment, string sourceFolder)
        {
            Directory.CreateDirectory(AttachmentsFolder);
            // Looks in sourceFolder for the same MergeId-based file name. Overwrite is on, so a
            // second import replaces the file.
            File.Copy(Path.Combine(sourceFolder, Path.GetFileName(GetAbsolutePath(attachment))), GetAbsolutePath(attachment), true);
            // The thumbnail is built again from the copied file and is not taken from
            // sourceFolder.
            await CreateThumbnailAsync(attachment).ConfigureAwait(false);
            // Imported rows are reattached to the local entity, and the hash is recomputed from
            // the file actually copied.
            attachment.ParentId = entity.Id;
            attachment.FileHash = GetAbsolutePath(attachment).GetHashSha256OfFile();

            using (var repository = Mvx.IoCProvider.Resolve<IAttachmentRepository>())
            {
                // If several rows share the MergeId, only the first is updated.
                var existing = (await repository.GetAsync(x => x.MergeId == attachment.MergeId).ConfigureAwait(false)).FirstOrDefault();
                if (existing == null)
                {
                    await repository.InsertAsync(attachment).ConfigureAwait(false);
                }
                else
                {
                    // Taking the stored Id makes UpdateAsync change the existing row rather than
                    // add another one.
                    attachment.Id = existing.Id;
                    await repository.UpdateAsync(attachment).ConfigureAwait(false);
                }
            }
        }

        private Attachment CreateAttachment(string originFileName, string parentId, AttachmentType type, string userId)
        {
            Directory.CreateDirectory(AttachmentsFolder);
            // CreatedBy and UpdatedBy both start as the creating user.
            return new Attachment { Id = Guid.NewGuid().ToString(), OriginFileName = originFileName, ParentId = parentId, Type = type, CreatedBy = userId, UpdatedBy = userId };
        }

        private async Task<Attachment> SaveNewAsync(Attachment attachment, bool createThumbnail = true)
        {
            if (createThumbnail)
            {
                await CreateThumbnailAsync(attachment).ConfigureAwait(false);
            }

            // The hash is read from the file at its final path, so that file must exist before
            // this line.
            attachment.FileHash = GetAbsolutePath(attachment).GetHashSha256OfFile();
            using (var repository = Mvx.IoCProvider.Resolve<IAttachmentRepository>())
            {
                await repository.InsertAsync(attachment).ConfigureAwait(false);
            }

            return attachment;
        }

        private async Task CreateThumbnailAsync(Attachment attachment)
        {
            // HasFlag treats Type as flags, so any type that includes Photo gets a thumbnail.
            if (attachment.Type.HasFlag(AttachmentType.Photo))
            {
                using (var stream = File.OpenRead(GetAbsolutePath(attachment)))
                {
                    await photoService.CreateThumbnailAsync(stream, GetAbsoluteThumbnailPath(attachment)).ConfigureAwait(false);
                }
            }
        }

        /// <summary>
        /// File.Delete does not throw for a file that does not exist, so attachments without a
        /// thumbnail pass here.
        /// </summary>
        private void DeleteFiles(Attachment attachment)
        {
            File.Delete(GetAbsolutePath(attachment));
            File.Delete(GetAbsoluteThumbnailPath(attachment));
        }

        private long GetSize(IEnumerable<Attachment> attachments)
        {
            // Adds up the main file and the thumbnail of each attachment and skips missing files:
            // a 2000-byte file with a 300-byte thumbnail counts 2300.
            return attachments.SelectMany(x => new[] { GetAbsolutePath(x), GetAbsoluteThumbnailPath(x) }).Where(File.Exists).Sum(x => new FileInfo(x).Length);
        }
    }
}
