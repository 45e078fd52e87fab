/*
 * User details table repository that adds a lookup of one UserDetails record by user id to the
 * generic table operations.
 */
using Ixdetix.Data.Azure;
using RenreRix.Data.Azure.Entities;
using System.Threading.Tasks;

namespace RenreRix.Data.Azure
{
    public interface IUserDetailsTableRepository : ITableRepository<UserDetails>, ITableReadonlyRepository<UserDetails>
    {
        Task<UserDetails> GetByIdAsync(string userId);
    }
}
