namespace Ixdetix.Data.RemoteServices.Models
{
    /// <summary>
    /// The envelope of an API answer: whether the call succeeded, and a message when it did not.
    /// </summary>
    public class Response
    {
        public bool IsSuccess { get; set; }

        public string Message { get; set; }
    }
}
