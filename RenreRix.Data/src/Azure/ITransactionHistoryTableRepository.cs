/*
 * Joins the writable and read-only table contracts for TransactionHistory, adding no members.
 */
using Ixdetix.Data.Azure;
using RenreRix.Data.Azure.Entities;

namespace RenreRix.Data.Azure
{
    public interface ITransactionHistoryTableRepository : ITableRepository<TransactionHistory>, ITableReadonlyRepository<TransactionHistory>
    {
    }
}
