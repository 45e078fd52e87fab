using System;

namespace RenreRix.Data.RemoteServices.Models.StoreModels
{
    /// <summary>
    /// ServerTimeSec is the Unix time at which the server built the model.
    /// </summary>
    public abstract class StoreModelBase
    {
        public long ServerTimeSec { get; set; } = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
    }
}
