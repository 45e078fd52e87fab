/*
 * Exercises the profile and receipt services against a running backend over real HTTP. The Server
 * fixture builds that backend once for the whole class, blocks until it is listening, and stops it
 * on disposal. Client-side tests create a DataApp per test through SignIn. SignIn points the app's
 * endpoint at the server's bound URL and its access token at an unsigned token carrying a fresh
 * e-mail, so each test acts as its own user. Server-side tests skip HTTP and resolve
 * IReceiptService from a scope of the same server's services. Guid-based e-mails keep tests apart,
 * since all of them share one server and its storage.
 */
using System;
using System.Buffers.Text;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.DependencyInjection;
using MvvmCross.Plugin.Messenger;
using RenreRix.Data.Azure.Entities;
using RenreRix.Data.Contexts;
using RenreRix.Data.Entities;
using RenreRix.Data.Messages;
using RenreRix.Data.RemoteServices;
using RenreRix.Data.RemoteServices.Models.StoreModels;
using RenreRix.Data.Services;
using Xunit;

namespace RenreRix.Tests
{
    /// <summary>
    /// The remote services and the receipt service against the stand-in API server, started in
    /// this process on a free loopback port, over table storage on 127.0.0.1:10002.
    /// </summary>
    public class RemoteTests : IClassFixture<RemoteTests.Server>
    {
        /// <summary>
        /// Shared fixture for this class, also handed to the base class of the UI test classes. It
        /// is ready only once its constructor returns.
        /// </summary>
        public sealed class Server : IDisposable
        {
            /// <summary>
            /// Port 0 lets the operating system choose a free port. The real address is read back
            /// from App.Urls after the app has started.
            /// </summary>
            public WebApplication App { get; } = Backend.Program.Build(new[] { "--urls", "http://127.0.0.1:0" });

            /// <summary>
            /// A constructor cannot await, so the start is waited on synchronously.
            /// </summary>
            public Server() => App.StartAsync().GetAwaiter().GetResult();

            public void Dispose() => App.StopAsync().GetAwaiter().GetResult();
        }

        private readonly Server server;

        public RemoteTests(Server server) => this.server = server;

        /// <summary>
        /// Thirty-two hex digits from a new Guid give each test a distinct user, so data left by
        /// other tests or earlier runs never matches it.
        /// </summary>
        private static string NewUser() => Guid.NewGuid().ToString("N") + "@test.example";

        /// <summary>
        /// An unsigned id token like the sign-in stand-in's, whose payload carries the e-mail.
        /// </summary>
        private static string Token(string email) => "e30." + Base64Url.EncodeToString(Encoding.UTF8.GetBytes("{\"email\":\"" + email + "\"}")) + ".";

        /// <summary>
        /// Every call starts a separate DataApp with its own settings, which the caller disposes.
        /// The endpoint is the first URL the server bound, with a slash appended.
        /// </summary>
        private DataApp SignIn(string email)
        {
            var app = DataApp.Start();
            app.Settings.Endpoint = server.App.Urls.First() + "/";
            app.Settings.AccessToken = Token(email);
            return app;
        }

        [Fact]
        public async Task Profile_IsKeptPerSignedInUser()
        {
            var email = NewUser();
            using var app = SignIn(email);
            var profiles = app.Resolve<IProfileRemoteService>();

            // The first fetch for a brand-new user already returns the e-mail taken from the
            // token, before any update.
            Assert.Equal(email, (await profiles.GetProfileAsync()).Email);
            Assert.True(await profiles.UpdateProfileAsync(new UserDetails { FirstName = "Ann", Company = "Acme" }));
            var profile = await profiles.GetProfileAsync();
            // The profile that was fetched back still holds Ann and Acme, so adding the phone and
            // saving must keep all three.
            profile.Phone = "555";
            Assert.True(await profiles.UpdateProfileAsync(profile));

            profile = await profiles.GetProfileAsync();
            Assert.Equal((email, "Ann", "Acme", "555"), (profile.Email, profile.FirstName, profile.Company, profile.Phone));
            // Changing only the token on the same app switches to a new user, who sees no first
            // name. This shows profiles are kept per token e-mail.
            app.Settings.AccessToken = Token(NewUser());
            Assert.Null((await profiles.GetProfileAsync()).FirstName);
        }

        [Fact]
        public async Task Licence_IsNoneForNewUser_AndAnUnpaidPurchaseIsRefused()
        {
            using var app = SignIn(NewUser());
            var receipts = app.Resolve<IReceiptRemoteService>();
            // The purchase token "unpaid" is one the server refuses, so this purchase must grant
            // nothing.
            var purchase = new InAppBillingPurchase { Id = "GPA.1", ProductId = SqliteDbContext.ProductsSeed.First().PlayStoreId, PurchaseToken = "unpaid", TransactionDateUtc = DateTime.UtcNow };

            Assert.Equal("ok", (await receipts.GetApiStatusAsync()).Status);
            var inventory = await receipts.GetInventoryAsync();
            Assert.Equal(LicenseType.None, inventory.TableData.LicenseType);
            // A refused purchase returns null instead of throwing. The inventory check that
            // follows confirms no licence was recorded.
            Assert.Null(await receipts.SendPurchasedItemAsync(purchase));
            Assert.False((await receipts.GetInventoryAsync()).HasLicense);
        }

        [Fact]
        public async Task ReceiptService_ManualEdit_SetsLicenceAndLogsHistory()
        {
            // Resolving from a scope lets scoped dependencies be disposed together with the scope.
            using var scope = server.App.Services.CreateScope();
            var service = scope.ServiceProvider.GetRequiredService<IReceiptService>();
            var user = NewUser();
            var until = DateTime.UtcNow.Date.AddDays(30);

            Assert.False((await service.ListTransactionByUserIdAsync(user, "admin", "admin@test.example")).HasLicense);
            // Two edits in order: Gift, then Compensation one day later with a comment. The second
            // edit sets the current licence, and both edits are logged.
            await service.ManualEditTransactionAsync(new InventoryItem { LicenseType = LicenseType.Gift, ExpiryDate = until }, "admin", "admin@test.example", user, user);
            await service.ManualEditTransactionAsync(new InventoryItem { LicenseType = LicenseType.Compensation, ExpiryDate = until.AddDays(1), Comment = "late" }, "admin", "admin@test.example", user, user);

            var list = await service.ListTransactionByUserIdAsync(user, "admin", "admin@test.example");
            Assert.True(list.HasLicense);
            Assert.Equal((LicenseType.Compensation, until.AddDays(1), "late"), (list.TableData.LicenseType, list.TableData.ExpiryDate, list.TableData.Comment));
            // History is sorted by new type before comparing, so storage order does not matter.
            // The pairs (Gift, None) and (Compensation, Gift) show each entry records the type it
            // replaced.
            Assert.Equal(new[] { (LicenseType.Gift, LicenseType.None), (LicenseType.Compensation, LicenseType.Gift) },
                         list.TransactionHistory.Select(x => (x.LicenseTypeNew, x.LicenseTypeOld)).OrderBy(x => x.LicenseTypeNew));
        }

        [Fact]
        public async Task ReceiptService_AppStorePurchaseUnpaid_GrantsNothing()
        {
            using var scope = server.App.Services.CreateScope();
            var service = scope.ServiceProvider.GetRequiredService<IReceiptService>();
            var user = NewUser();
            var purchase = new InAppBillingPurchase { Id = "1000", ProductId = SqliteDbContext.ProductsSeed.First().AppStoreId, PurchaseToken = "unpaid-receipt" };

            // Confirming an unpaid App Store receipt throws, and afterwards the user has no
            // licence and no stored receipt.
            await Assert.ThrowsAsync<InvalidOperationException>(() => service.ConfirmTransactionAsync(purchase, PlatformType.iOs, ReceiptType.Subscription, user, user));
            var list = await service.ListTransactionByUserIdAsync(user, user, user);
            Assert.False(list.HasLicense);
            Assert.Empty(list.Receipts);
        }

        [Fact]
        public async Task UnreadableToken_CallsAreRefusedAndUnauthorizedIsPublished()
        {
            using var app = SignIn(NewUser());
            // A token whose payload cannot be read.
            app.Settings.AccessToken = "expired";
            var messages = new List<UnauthorizedMessage>();
            // A strong reference keeps the handler alive for the whole test; disposing the
            // subscription ends it.
            using var subscription = app.Resolve<IMvxMessenger>().Subscribe<UnauthorizedMessage>(messages.Add, MvxReference.Strong);

            // On refusal the profile service throws, while the receipt service returns null.
            await Assert.ThrowsAsync<HttpRequestException>(() => app.Resolve<IProfileRemoteService>().GetProfileAsync());
            Assert.Null(await app.Resolve<IReceiptRemoteService>().GetInventoryAsync());
            // One UnauthorizedMessage is published per refused call, two in all.
            Assert.Equal(2, messages.Count);
        }
    }
}
