/*
 * Equipment rows form a tree in which each ParentId points to a workpack or to another equipment.
 * Tree queries walk it breadth first, one database round trip per level, with untracked reads.
 * Merging matches on ParentId together with MergeId, so the same MergeId can exist under different
 * parents.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using RenreRix.Data.Contexts;
using RenreRix.Data.Entities;

namespace RenreRix.Data.Repositories
{
    public class EquipmentRepository : ExRepository<Equipment>, IEquipmentRepository
    {
        public EquipmentRepository(SqliteDbContext context) : base(context) { }

        protected override Expression<Func<Equipment, bool>> MergeKey(Equipment entity) => x => x.ParentId == entity.ParentId && x.MergeId == entity.MergeId;

        public async Task DeleteWorkpackEquipmentsAsync(IEnumerable<string> workpackIds)
        {
            // Collects equipment at every depth below the workpacks, then removes it in one
            // ExecuteDeleteAsync statement that skips the change tracker.
            var ids = (await GetEntitiesForParentIdsAsync(workpackIds, true).ConfigureAwait(false)).Select(x => x.Id).ToList();
            await dbSet.Where(x => ids.Contains(x.Id)).ExecuteDeleteAsync().ConfigureAwait(false);
        }

        /// <summary>
        /// The topmost equipment above the given one (itself when it hangs under a workpack).
        /// </summary>
        public async Task<Equipment> GetRootEntityAsync(Equipment equipment)
        {
            // Climbs while a row with the current ParentId exists and stops at the first ParentId
            // that is no equipment Id, such as a workpack's.
            for (Equipment parent; (parent = await dbSet.AsNoTracking().FirstOrDefaultAsync(x => x.Id == equipment.ParentId).ConfigureAwait(false)) != null;)
            {
                equipment = parent;
            }

            return equipment;
        }

        public async Task<IEnumerable<Equipment>> GetEntitiesForParentIdsAsync(IEnumerable<string> parentIds, bool recursive, CancellationToken cancellationToken = default)
        {
            var result = new List<Equipment>();
            // Each pass loads the children of ids. For example, workpack W with E1 under it and E2
            // under E1 takes three passes: E1, then E2, then none. Non-recursive mode stops after
            // one pass.
            for (var ids = parentIds.ToList(); ids.Count > 0;)
            {
                // The ids list is copied with ToList so that Contains can be translated into SQL.
                var found = await dbSet.AsNoTracking().Where(x => ids.Contains(x.ParentId)).ToListAsync(cancellationToken).ConfigureAwait(false);
                result.AddRange(found);
                ids = recursive ? found.Select(x => x.Id).ToList() : new List<string>();
            }

            return result;
        }
    }
}
