namespace RenreRix.Data.Identity.B2C
{
    /// <summary>
    /// Settings of the Azure AD B2C tenant the app signs in with.
    /// </summary>
    public interface IB2CSettings
    {
        /// <summary>
        /// The tenant's sign-in host, e.g. https://{tenant}.b2clogin.com.
        /// </summary>
        string AuthorityHost { get; }

        /// <summary>
        /// The tenant's domain, e.g. {tenant}.onmicrosoft.com.
        /// </summary>
        string Tenant { get; }

        string ClientId { get; }

        string RedirectUri { get; }

        string PolicyResetPassword { get; }
    }
}
