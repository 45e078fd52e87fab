using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Ixdetix.Data.Entities;

namespace RenreRix.Data.Repositories
{
    /// <summary>
    /// This is the common base for the repository extensions below, constrained to Ixdetix
    /// BaseEntity types.
    /// </summary>
    public interface IExRepository<TEntity> : IDisposable
        where TEntity : BaseEntity
    {
        /// <summary>
        /// This returns the values stored for the named property. propertyName is given as a
        /// string.
        /// </summary>
        Task<IEnumerable<string>> GetPropertyValuesAsync(string propertyName);
    }
}
