/*
 * Stores inspection questions with filtering and merging.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Ixdetix.Data;
using RenreRix.Data.Entities;

namespace RenreRix.Data.Repositories
{
    public interface IInspectionQuestionRepository : IRepository<InspectionQuestion>, IFilterableRepository<InspectionQuestion>, IMergeRepository<InspectionQuestion>
    {
        /// <summary>
        /// Takes the parent entities explicitly as well as the equipment.
        /// </summary>
        Task<IEnumerable<InspectionQuestion>> GetForEquipmentAsync(Equipment equipment, IEnumerable<BaseEntity> parentEntities);
    }
}
