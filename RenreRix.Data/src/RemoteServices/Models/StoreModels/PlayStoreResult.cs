/*
 * Holds Play validation transactions split by kind; both lists start empty so callers can add
 * without null checks.
 */
using System.Collections.Generic;

namespace RenreRix.Data.RemoteServices.Models.StoreModels
{
    public class PlayStoreResult
    {
        public List<PlaySubscriptionTransatcion> SubscriptionTrans { get; set; } = new List<PlaySubscriptionTransatcion>();

        public List<PlayProductTransatcion> ProductTrans { get; set; } = new List<PlayProductTransatcion>();
    }
}
