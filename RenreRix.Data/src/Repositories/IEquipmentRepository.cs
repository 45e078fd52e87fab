/*
 * Stores equipment with filtering and merging. It adds bulk deletion by workpack, a root lookup,
 * and a parent-id query.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Ixdetix.Data;
using RenreRix.Data.Entities;

namespace RenreRix.Data.Repositories
{
    public interface IEquipmentRepository : IRepository<Equipment>, IFilterableRepository<Equipment>, IMergeRepository<Equipment>
    {
        Task DeleteWorkpackEquipmentsAsync(IEnumerable<string> workpackIds);
        Task<Equipment> GetRootEntityAsync(Equipment equipment);
        /// <summary>
        /// Takes many parent ids in one call. The recursive flag decides whether deeper descendants
        /// are included.
        /// </summary>
        Task<IEnumerable<Equipment>> GetEntitiesForParentIdsAsync(IEnumerable<string> parentIds, bool recursive, CancellationToken cancellationToken = default);
    }
}
