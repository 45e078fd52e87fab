/*
 * Inspection repository. Merging matches on MergeId alone, and an equipment's latest inspection is
 * the one with the newest CreatedOn.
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
    public class InspectionRepository : ExRepository<Inspection>, IInspectionRepository
    {
        public InspectionRepository(SqliteDbContext context) : base(context) { }

        protected override Expression<Func<Inspection, bool>> MergeKey(Inspection entity) => x => x.MergeId == entity.MergeId;

        /// <summary>
        /// Deletes the answers of the given inspections.
        /// </summary>
        public Task DeleteAnswersByIdsAsync(IEnumerable<string> inspectionIds)
        {
            var ids = inspectionIds.ToList();
            // Goes through the shared context's answer set as one database statement that skips
            // change tracking; an answer's ParentId holds its inspection's Id.
            return Context.InspectionAnswers.Where(x => ids.Contains(x.ParentId)).ExecuteDeleteAsync();
        }

        public Task<Inspection> GetLastInspectionOfEquipmentAsync(Equipment equipment)
        {
            // Newest by CreatedOn among inspections whose ParentId is the equipment; null when it
            // has none.
            return dbSet.AsNoTracking().Where(x => x.ParentId == equipment.Id).OrderByDescending(x => x.CreatedOn).FirstOrDefaultAsync();
        }
    }
}
