/*
 * Stores workpacks, matching a workpack by its ParentId and MergeId together, and deletes every
 * workpack of one project in a single call.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using RenreRix.Data.Contexts;
using RenreRix.Data.Entities;

namespace RenreRix.Data.Repositories
{
    public class WorkpackRepository : ExRepository<Workpack>, IWorkpackRepository
    {
        public WorkpackRepository(SqliteDbContext context) : base(context) { }

        protected override Expression<Func<Workpack, bool>> MergeKey(Workpack entity) => x => x.ParentId == entity.ParentId && x.MergeId == entity.MergeId;

        public Task DeleteProjectWorkpacksAsync(string projectId)
        {
            // ExecuteDeleteAsync runs one DELETE in the database without loading the rows, so
            // workpacks already tracked by this context are not marked as deleted.
            return dbSet.Where(x => x.ParentId == projectId).ExecuteDeleteAsync();
        }
    }
}
