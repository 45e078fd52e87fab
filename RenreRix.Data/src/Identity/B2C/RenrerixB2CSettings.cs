/*
 * Holds the B2C tenant settings as settable properties and builds the password-reset link from
 * them.
 */
using System;

namespace RenreRix.Data.Identity.B2C
{
    public class RenrerixB2CSettings : IB2CSettings
    {
        public string AuthorityHost { get; set; }

        public string Tenant { get; set; }

        public string ClientId { get; set; }

        public string RedirectUri { get; set; }

        public string PolicyResetPassword { get; set; }

        /// <summary>
        /// The page of the tenant's password-reset flow, opened in the browser.
        /// </summary>
        public string GetPasswordResetUrl()
        {
            // Only RedirectUri is escaped; the other settings go into the link as given.
            // prompt=login asks the tenant to show its sign-in page again.
            return $"{AuthorityHost}/{Tenant}/oauth2/v2.0/authorize?p={PolicyResetPassword}&client_id={ClientId}&nonce=defaultNonce&redirect_uri={Uri.EscapeDataString(RedirectUri)}&scope=openid&response_type=id_token&prompt=login";
        }
    }
}
