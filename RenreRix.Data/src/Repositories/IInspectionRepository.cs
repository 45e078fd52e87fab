/*
 * Stores inspections with merging and filtering, plus bulk answer deletion.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Ixdetix.Data;
using RenreRix.Data.Entities;

namespace RenreRix.Data.Repositories
{
    public interface IInspectionRepository : IRepository<Inspection>, IMergeRepository<Inspection>, IFilterableRepository<Inspection>
    {
        Task DeleteAnswersByIdsAsync(IEnumerable<string> inspectionIds);

        /// <summary>
        /// Looks up an equipment item's last inspection.
        /// </summary>
        Task<Inspection> GetLastInspectionOfEquipmentAsync(Equipment equipment);
    }
}
