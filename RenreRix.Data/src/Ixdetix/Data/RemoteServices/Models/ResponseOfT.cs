/*
 * An API answer envelope that also carries a typed payload.
 */
namespace Ixdetix.Data.RemoteServices.Models
{
    public class Response<T> : Response
    {
        public T Data { get; set; }
    }
}
