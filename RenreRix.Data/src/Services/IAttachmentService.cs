using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using RenreRix.Data.Entities;

namespace RenreRix.Data.Services
{
    /// <summary>
    /// Attachments are files stored with paths relative to the app. The Get...Path methods resolve
    /// those to absolute locations.
    /// </summary>
    public interface IAttachmentService
    {
        Task DeleteByIdAsync(string attachmentId);
        Task<Attachment> GetAttachmentByIdAsync(string attachmentId);
        Task<IEnumerable<Attachment>> GetAttachmentByParentIdAsync(string parentId);
        Task<IEnumerable<Attachment>> GetCompetencesAsync();

        /// <summary>
        /// This method doesn't save the entity that the attachment belongs to.
        /// </summary>
        Task<Attachment> AddFileAsync(string fileAbsolutePath, string parentId, AttachmentType type, string userId);

        /// <summary>
        /// This method doesn't save the entity that the attachment belongs to.
        /// </summary>
        Task<Attachment> TakeAndSavePhotoAsync(IProgress<string> progressReport, string parentId, string userId, AttachmentType type = AttachmentType.Photo);

        /// <summary>
        /// This method doesn't save the entity that the attachment belongs to.
        /// </summary>
        Task<Attachment> PickAndSavePhotoAsync(IProgress<string> progressReport, string parentId, string userId, AttachmentType type = AttachmentType.Photo);
        /// <summary>
        /// Copies one attachment, together with its file, onto the destination entity.
        /// </summary>
        Task<Attachment> CopyAttachmentAsync(Attachment attachment, BaseEntity destinationEntity);
        Task CopyAttachmentsAsync(BaseEntity sourceEntity, BaseEntity destinationEntity);
        Task<long> GetMediaContentSize(Project project);
        Task<long> GetMediaContentSize(Workpack workpack);
        /// <summary>
        /// This is a cleanup pass over stored attachments, and it can be cancelled.
        /// </summary>
        Task CleanupOrphanedEntitiesAsync(CancellationToken cancellationToken);
        /// <summary>
        /// sourceFolder is the folder that holds the incoming files, for example an extracted
        /// import.
        /// </summary>
        Task MergeAsync(BaseEntity entity, Attachment attachment, string sourceFolder);
        string GetAbsoluteThumbnailPath(Attachment attachment);
        string GetAbsolutePath(Attachment attachment);
        /// <summary>
        /// The caller owns the returned stream and must dispose of it.
        /// </summary>
        Task<Stream> OpenStreamAsync(Attachment attachment);
    }
}
