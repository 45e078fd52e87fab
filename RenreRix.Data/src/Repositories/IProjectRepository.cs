/*
 * Project repository contract: CRUD, text filtering and merging.
 */
using Ixdetix.Data;
using RenreRix.Data.Entities;

namespace RenreRix.Data.Repositories
{
    public interface IProjectRepository : IRepository<Project>, IFilterableRepository<Project>, IMergeRepository<Project>
    {
    }
}
