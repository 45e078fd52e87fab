/*
 * Builds an expression, usable in LINQ queries, that keeps attachments whose Type flags include
 * Competence.
 */
using RenreRix.Data.Entities;
using System;
using System.Linq.Expressions;

namespace RenreRix.Data
{
    public static class RepositoryExtensions
    {
        public static Expression<Func<Entities.Attachment, bool>> CreateCompetenceAttachmentFilter()
            => x => (x.Type & AttachmentType.Competence) == AttachmentType.Competence;
    }
}
