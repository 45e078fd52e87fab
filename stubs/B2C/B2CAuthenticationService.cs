// Stand-in for the Azure AD B2C sign-in (B2CAuthenticationService over MSAL and the tenant): the sign-in screen is
// the host's, which answers AskEmail with the e-mail to sign in with; the id token is an unsigned JWT carrying it.
using System;
using System.Text;
using System.Threading.Tasks;
using Microsoft.Identity.Client;
using System.Text.Json;

namespace B2C
{
    public class UserContext
    {
        public string IdToken { get; set; }
    }

    public class B2CAuthenticationService
    {
        public static B2CAuthenticationService Instance { get; } = new B2CAuthenticationService();

        /// <summary>The sign-in screen: answers the e-mail entered, or null/empty when the user cancels.</summary>
        public static Func<Task<string>> AskEmail { get; set; }

        private UserContext user;

        public async Task<UserContext> SignInAsync()
        {
            var email = AskEmail == null ? null : await AskEmail();
            if (string.IsNullOrEmpty(email))
                throw new MsalClientException(MsalError.AuthenticationCanceledError, "User canceled authentication.");
            var payload = JsonSerializer.Serialize(new { email, emails = new[] { email }, exp = DateTimeOffset.UtcNow.AddHours(1).ToUnixTimeSeconds() });
            user = new UserContext { IdToken = Base64Url("{\"alg\":\"none\",\"typ\":\"JWT\"}") + "." + Base64Url(payload) + "." };
            return user;
        }

        public Task SignOutAsync()
        {
            user = null;
            return Task.CompletedTask;
        }

        private static string Base64Url(string text) => Convert.ToBase64String(Encoding.UTF8.GetBytes(text)).TrimEnd('=').Replace('+', '-').Replace('/', '_');
    }
}
