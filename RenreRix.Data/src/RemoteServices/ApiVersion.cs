/*
 * Names the remote API version. v1 is zero, which also makes it the enum's default.
 */
namespace RenreRix.Data.RemoteServices
{
    public enum ApiVersion
    {
        v1 = 0,
    }
}
