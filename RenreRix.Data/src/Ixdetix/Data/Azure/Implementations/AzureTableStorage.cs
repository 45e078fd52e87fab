/*
 * Opens one storage account from configuration and hands out table references, creating each table
 * on its first request and caching it by name for later calls.
 */
using System.Collections.Concurrent;
using System.Threading.Tasks;
using Microsoft.Extensions.Configuration;
using Microsoft.WindowsAzure.Storage;
using Microsoft.WindowsAzure.Storage.Table;

namespace Ixdetix.Data.Azure.Implementations
{
    /// <summary>
    /// Table storage of the account named by the connection string "TableStorage" of the
    /// configuration ("UseDevelopmentStorage=true" is the local emulator).
    /// </summary>
    public class AzureTableStorage : ITableStorage
    {
        public const string ConnectionStringName = "TableStorage";

        private readonly CloudTableClient client;
        private readonly ConcurrentDictionary<string, CloudTable> tables = new ConcurrentDictionary<string, CloudTable>();

        public AzureTableStorage(IConfiguration configuration)
        {
            // Parse throws when the connection string is missing or malformed, so a bad
            // configuration fails at construction.
            client = CloudStorageAccount.Parse(configuration.GetConnectionString(ConnectionStringName)).CreateCloudTableClient();
        }

        public async Task<CloudTable> GetTableAsync(string tableName)
        {
            // Two concurrent first calls can both create the reference; CreateIfNotExists
            // tolerates an existing table, and the later write replaces the cache entry.
            if (!tables.TryGetValue(tableName, out var table))
            {
                table = client.GetTableReference(tableName);
                await table.CreateIfNotExistsAsync().ConfigureAwait(false);
                tables[tableName] = table;
            }

            return table;
        }
    }
}
