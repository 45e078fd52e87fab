namespace Ixdetix.Data.RemoteServices.Models
{
    /// <summary>
    /// The answer of the API status endpoint.
    /// </summary>
    public class StatusResponse
    {
        public string Status { get; set; }

        public string Version { get; set; }
    }
}
