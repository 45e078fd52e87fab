/*
 * Adds the last update time and the creator and updater names to the shared base entity.
 */
using System;

namespace RenreRix.Data.Entities
{
    public abstract class BaseEntity : Ixdetix.Data.Entities.BaseEntity
    {
        public DateTime UpdatedAt { get; set; }
        public string CreatedBy { get; set; }
        public string UpdatedBy { get; set; }
    }
}
