/*
 * A repository for attachments that adds a lookup of all attachments under a given parent id.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Ixdetix.Data;
using RenreRix.Data.Entities;

namespace RenreRix.Data.Repositories
{
    public interface IAttachmentRepository : IRepository<Attachment>, IDisposable
    {
        Task<IEnumerable<Attachment>> GetByParentIdAsync(string parentId);
    }
}
