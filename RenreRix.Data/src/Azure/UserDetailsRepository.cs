/*
 * Keeps user details in the "UserDetails" Azure table through the inherited TableRepository
 * operations; InsertAsync and GetByIdAsync both depend on the key rule given in the class summary.
 */
using System.Threading.Tasks;
using Ixdetix.Data.Azure;
using Ixdetix.Data.Azure.Implementations;
using Microsoft.WindowsAzure.Storage.Table;
using RenreRix.Data.Azure.Entities;

namespace RenreRix.Data.Azure
{
    /// <summary>
    /// One row per user: PartitionKey and RowKey are both the user id.
    /// </summary>
    public class UserDetailsRepository : TableRepository<UserDetails>, IUserDetailsTableRepository
    {
        public UserDetailsRepository(ITableStorage storage) : base(storage, "UserDetails") { }

        public override Task InsertAsync(UserDetails entity)
        {
            // Callers only need to set RowKey. Copying it into PartitionKey here is what lets
            // GetByIdAsync retrieve the row using the id for both keys.
            entity.PartitionKey = entity.RowKey;

            return base.InsertAsync(entity);
        }

        public async Task<UserDetails> GetByIdAsync(string userId)
        {
            var result = await ExecuteAsync(TableOperation.Retrieve<UserDetails>(userId, userId)).ConfigureAwait(false);

            // When no row exists, the table result carries a null Result, so the method returns
            // null instead of throwing.
            return result.Result as UserDetails;
        }
    }
}
