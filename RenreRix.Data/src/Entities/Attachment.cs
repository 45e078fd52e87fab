/*
 * Holds a record's attachment data: its key, parent id, type, original file name and hash. The
 * copy constructor carries over CreatedBy, UpdatedBy, OriginFileName, ParentId and Type only, so a
 * copy gets its own fresh MergeId and no Id or FileHash.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace RenreRix.Data.Entities
{
    public class Attachment : BaseEntity
    {
        public Attachment()
        {
        }
        /// <summary>
        /// Id is not copied, so it stays null until set.
        /// </summary>
        public Attachment(Attachment source) : this()
        {
            CreatedBy = source.CreatedBy;
            UpdatedBy = source.UpdatedBy;
            OriginFileName = source.OriginFileName;
            ParentId = source.ParentId;
            Type = source.Type;
        }
        [Key]
        public override string Id { get; set; }
        // Mergeid which will transfer this attachment later to another entity without relation
        public string MergeId { get; set; } = Guid.NewGuid().ToString();
        public string ParentId { get; set; }
        public AttachmentType Type { get; set; }
        public string OriginFileName { get; set; }
        public string FileHash { get; set; }
    }

}
