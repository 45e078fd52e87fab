/*
 * Stamps each attachment with the current UTC time before handing inserts and updates to the
 * generic base repository, and loads all attachments that share a parent id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Ixdetix.Data.EF;
using RenreRix.Data;
using RenreRix.Data.Contexts;
using RenreRix.Data.Entities;
using Microsoft.EntityFrameworkCore;

namespace RenreRix.Data.Repositories
{
	public class AttachmentRepository : Repository<Attachment>, IAttachmentRepository
	{
		public AttachmentRepository(SqliteDbContext context) : base(context) { }

		public override Task InsertAsync(Attachment entity)
		{
			entity.UpdatedAt = DateTime.UtcNow;

			return base.InsertAsync(entity);
		}

		public override Task UpdateAsync(Attachment entityToUpdate)
		{
			entityToUpdate.UpdatedAt = DateTime.UtcNow;

			return base.UpdateAsync(entityToUpdate);
		}

		public Task<IEnumerable<Attachment>> GetByParentIdAsync(string parentId)
		{
			// The query runs synchronously through ToList and is wrapped in an already completed
			// task; a parent id with no matches yields an empty sequence.
			return Task.FromResult(dbSet.Where(x => x.ParentId == parentId).ToList().AsEnumerable());
		}
	}
}
