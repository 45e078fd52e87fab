/*
 * Answer repository whose merge key is the Id itself. A merge updates the row with the same Id, or
 * inserts the answer when no such row exists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using RenreRix.Data.Contexts;
using RenreRix.Data.Entities;

namespace RenreRix.Data.Repositories
{
    public class InspectionAnswerRepository : ExRepository<InspectionAnswer>, IInspectionAnswerRepository
    {
        public InspectionAnswerRepository(SqliteDbContext context) : base(context) { }

        protected override Expression<Func<InspectionAnswer, bool>> MergeKey(InspectionAnswer entity) => x => x.Id == entity.Id;

        public Task<bool> ExistsAsync(string id)
        {
            return dbSet.AnyAsync(x => x.Id == id);
        }

        public Task DeleteAnswersByInspectionIdsAsync(IEnumerable<string> inspectionIds)
        {
            // The ids are materialized so that Contains can be translated into SQL.
            var ids = inspectionIds.ToList();
            // Runs as one database statement on answers whose ParentId is an inspection Id,
            // bypassing tracked entities.
            return dbSet.Where(x => ids.Contains(x.ParentId)).ExecuteDeleteAsync();
        }
    }
}
