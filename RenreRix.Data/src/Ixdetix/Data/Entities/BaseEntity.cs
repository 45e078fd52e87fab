/*
 * Root of the entities: a string Id plus property-change notification.
 */
using Ixdetix.Core.Models;

namespace Ixdetix.Data.Entities
{
    public abstract class BaseEntity : NotifyPropertyChanged
    {
        public virtual string Id { get; set; }
    }
}
