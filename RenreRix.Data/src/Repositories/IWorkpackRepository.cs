/*
 * Stores workpacks, with deletion of every workpack that belongs to a project id.
 */
using System.Threading.Tasks;
using Ixdetix.Data;
using RenreRix.Data.Entities;

namespace RenreRix.Data.Repositories
{
    public interface IWorkpackRepository : IRepository<Workpack>, IFilterableRepository<Workpack>, IMergeRepository<Workpack>
    {
        Task DeleteProjectWorkpacksAsync(string projectId);
    }
}
