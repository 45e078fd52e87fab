using System.Threading.Tasks;
using Microsoft.WindowsAzure.Storage.Table;

namespace Ixdetix.Data.Azure
{
    public interface ITableStorage
    {
        /// <summary>
        /// Returns the named table, creating it first if it does not exist yet.
        /// </summary>
        Task<CloudTable> GetTableAsync(string tableName);
    }
}
