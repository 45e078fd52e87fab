/*
 * Stores inspection answers. It adds an existence check by id and bulk deletion by inspection ids.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Ixdetix.Data;
using RenreRix.Data.Entities;

namespace RenreRix.Data.Repositories
{
    public interface IInspectionAnswerRepository : IRepository<InspectionAnswer>, IFilterableRepository<InspectionAnswer>, IMergeRepository<InspectionAnswer>
    {
        Task<bool> ExistsAsync(string id);
        Task DeleteAnswersByInspectionIdsAsync(IEnumerable<string> inspectionIds);
    }
}
