/*
 * Stores TransactionHistory rows in the TransactionHistory table. InsertAsync copies UserId into
 * PartitionKey before the base insert, so each user's history shares one partition.
 */
using System.Threading.Tasks;
using Ixdetix.Data.Azure;
using Ixdetix.Data.Azure.Implementations;
using RenreRix.Data.Azure.Entities;

namespace RenreRix.Data.Azure
{
    /// <summary>
    /// History rows are partitioned by user id.
    /// </summary>
    public class TransactionHistoryRepository : TableRepository<TransactionHistory>, ITransactionHistoryTableRepository
    {
        public TransactionHistoryRepository(ITableStorage storage) : base(storage, "TransactionHistory") { }

        public override Task InsertAsync(TransactionHistory entity)
        {
            entity.PartitionKey = entity.UserId;

            return base.InsertAsync(entity);
        }
    }
}
