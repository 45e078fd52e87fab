/*
 * Drives the settings area of the app with text commands passed to Run. Tests check the screen
 * text Run returns, the page on top and the values kept in Settings.Instance. Each test starts the
 * app, signs in and ends on the settings page through OpenSettingsAsync. Profile edits go to the
 * backend server passed in by the constructor, so saved details come back on the next sign-in.
 * Opened captures console output to see which links the app opens. CreateItrAsync writes an
 * inspection chain to the local store and renders its report.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using MvvmCross;
using RenreRix.Data.Azure.Entities;
using RenreRix.Data.Entities;
using RenreRix.Data.ImportExport;
using RenreRix.Data.RemoteServices;
using RenreRix.Data.Repositories;
using RenreRix.UI.Pages;
using RenreRix.UI.ViewModels;
using SignaturePad.Forms;
using Xamarin.Forms;
using Xunit;

namespace RenreRix.Tests
{
    /// <summary>Settings: profile with signature and logo, subscription, tools, about, sign out.</summary>
    public class SettingsTests : AppTestBase
    {
        /// <summary>
        /// Hands the shared server fixture on to AppTestBase.
        /// </summary>
        public SettingsTests(RemoteTests.Server server) : base(server) { }

        /// <summary>
        /// With no e-mail a fresh Guid-based user signs in, so tests that don't care about the
        /// account share no profile data.
        /// </summary>
        private async Task OpenSettingsAsync(string email = null)
        {
            await StartAsync();
            await SignInAsync(email ?? Guid.NewGuid().ToString("N") + "@test.example");
            await Run("tap IconCog");
        }

        /// <summary>
        /// Console.Out is process-wide, so the original writer is restored in finally even if the
        /// action throws. The result is all text written while the action ran, where opened links
        /// appear as "Opened: ..." lines.
        /// </summary>
        private static async Task<string> Opened(Func<Task> action)
        {
            var console = Console.Out;
            var output = new StringWriter();
            Console.SetOut(output);
            try
            {
                await action();
            }
            finally
            {
                Console.SetOut(console);
            }
            return output.ToString();
        }

        [Fact]
        public async Task Settings_OpensEachPage_AboutShowsTheVersion_TutorialAndWebSiteOpen()
        {
            await OpenSettingsAsync();
            Assert.IsType<SettingsPage>(Top);
            // Each page is left again with back, so every tap in the loop starts from the settings
            // page.
            foreach (var (button, page) in new[] { ("Profile", typeof(SettingsProfilePage)), ("Subscription", typeof(SettingsSubscriptionPage)), ("Tools", typeof(SettingsToolsPage)) })
            {
                await Run("tap " + button);
                Assert.IsType(page, Top);
                await Run("back");
            }
            // Tapping About shows the version and build on screen.
            Assert.Contains("Version 1.0.0 (1)", await Run("tap About"));
            await Run("back");

            // Link taps don't change the page; the URL appears only in console output, and
            // settings stays on top.
            Assert.Contains("Opened: " + Endpoints.TutorialUrl, await Opened(() => Run("tap Tutorial")));
            Assert.Contains("Opened: http://www.product-site.example", await Opened(() => Run("tap www.product-site.example")));
            Assert.IsType<SettingsPage>(Top);
        }

        [Fact]
        public async Task Profile_SavesTheDetailsOnTheServer_AndTheNextSignInFetchesThem()
        {
            var email = Guid.NewGuid().ToString("N") + "@test.example";
            await OpenSettingsAsync(email);
            Assert.Contains(email, await Run("tap Profile"));
            // Typed fields are sent only when Save is tapped, and the notice confirms the server
            // accepted them.
            await Run("type First name Ann");
            await Run("type Last name Lee");
            await Run("type Company Acme");
            await Run("type Phone 555");
            Assert.Contains("Notice: Details saved", await Run("tap Save"));

            await Run("back");
            await Run("tap Log out");
            await Run("tap Yes");
            // Logging out clears the local user data, so the values checked below can only come
            // from the server at sign-in.
            Assert.Null(Settings.Instance.UserData);
            await SignInAsync(email);
            var user = Settings.Instance.UserData;
            Assert.Equal((email, "Ann", "Lee", "Acme", "555"), (user.Email, user.FirstName, user.LastName, user.Company, user.Phone));
        }

        [Fact]
        public async Task Profile_ShowsAnErrorWhenTheServerRefusesTheDetails()
        {
            await OpenSettingsAsync();
            // Registered before the profile page opens, so its Save gets false. The local first
            // name must then stay unset.
            Mvx.IoCProvider.RegisterSingleton<IProfileRemoteService>(new RefusingProfileService());
            await Run("tap Profile");
            await Run("type First name Ann");

            Assert.Contains("Your details could not be saved", await Run("tap Save"));
            Assert.Null(Settings.Instance.UserData.FirstName);
        }

        [Fact]
        public async Task SignatureAndLogo_AreKept_CancelledAndRemoved_AndAppearInTheNextItr()
        {
            await OpenSettingsAsync();
            await Run("tap Profile");
            await Run("tap Draw signature");
            Assert.Contains("Sign above", screen.Show());
            // Drawing one stroke and saving stores the signature as a Base64 string in
            // Settings.Signature.
            await Run("draw 0,0 30,10");
            await Run("tap Save");
            var signature = Settings.Instance.Signature;
            Assert.StartsWith("iVBORw0KGgo", signature);

            // A second drawing is cancelled before the page save, so the stored signature must not
            // change.
            await Run("tap Draw signature");
            await Run("draw 0,0 5,40");
            await Run("tap Cancel");
            await Run("tap Save");
            Assert.Equal(signature, Settings.Instance.Signature);

            var logo = Path.Combine(folder, "logo.png");
            // A few bytes are enough, because TestPhotoService copies the file instead of resizing
            // it. The photo command makes this file the next picked image.
            File.WriteAllBytes(logo, new byte[] { 137, 80, 78, 71 });
            await Run("photo " + logo);
            Assert.Contains("Change logo", await Run("tap Select logo"));
            // The picked bytes are kept Base64-encoded as the company logo.
            Assert.Equal("iVBORw==", Settings.Instance.CompanyLogo);

            // The report built from the current settings must embed both images as PNG data URIs.
            var itr = await CreateItrAsync();
            Assert.Contains("data:image/png;base64," + signature, itr);
            Assert.Contains("data:image/png;base64,iVBORw==", itr);

            // Each removal asks first; Yes clears the setting, and the page shows its empty state
            // again.
            await Run("tap Remove signature");
            Assert.Contains("Notice: Signature deleted", await Run("tap Yes"));
            await Run("tap Remove logo");
            Assert.Contains("Select logo", await Run("tap Yes"));
            Assert.Equal((null, null), (Settings.Instance.Signature, Settings.Instance.CompanyLogo));
            Assert.Contains("No signature", screen.Show());
        }

        [Fact]
        public async Task Subscription_ShowsNoLicence_AndSubscribingShowsTheStoreError()
        {
            await OpenSettingsAsync();
            Assert.Contains("License: No license", await Run("tap Subscription"));
            Assert.DoesNotContain("Manage subscriptions", screen.Show());
            // The view model is kept so the manage command can run directly, because its button is
            // hidden without a licence.
            var subscription = (SettingsSubscriptionViewModel)Top.BindingContext;
            // Under test the store reports that billing is not available, so subscribing shows
            // that error.
            Assert.Contains("Billing is not available on this device", await Run("tap Subscribe"));

            Assert.Contains("Opened: https://play.google.com/store/account/subscriptions", await Opened(() => subscription.ManageSubscriptionsCommand.ExecuteAsync()));
        }

        [Fact]
        public async Task Tools_ExportsTheExcelTemplate()
        {
            await OpenSettingsAsync();
            await Run("tap Tools");
            await Run("tap Export template");

            // The exported workbook is shared into the outbox folder under the test folder, which
            // must then hold exactly one file.
            var shared = Assert.Single(Directory.GetFiles(Path.Combine(folder, "outbox")));
            Assert.EndsWith(".xlsx", shared);
        }

        [Fact]
        public async Task SignOut_AsksFirst_ThenClearsTheSession_AndSigningInAgainWorks()
        {
            await OpenSettingsAsync("out@test.example");
            Assert.Contains("Log out now?", await Run("tap Log out"));
            // Answering No keeps the session: settings stays on top and the token is still set.
            await Run("tap No");
            Assert.IsType<SettingsPage>(Top);
            Assert.NotNull(Settings.Instance.AccessToken);

            await Run("tap Log out");
            await Run("tap Yes");
            Assert.IsType<LoginPage>(Top);
            Assert.Equal((null, null), (Settings.Instance.AccessToken, Settings.Instance.UserData));

            // Signing in again with the same address lands on the projects list.
            await SignInAsync("out@test.example");
            Assert.IsType<ProjectsPage>(Top);
            Assert.Equal("out@test.example", Settings.Instance.UserData.Email);
        }

        /// <summary>
        /// Inserts a project, a workpack, an equipment item and a closed inspection. Each one uses
        /// the id the previous insert set as its ParentId. It then renders the report and returns
        /// the file's text. The unit of work and the builder are disposed when the method returns.
        /// </summary>
        private static async Task<string> CreateItrAsync()
        {
            using var uow = Mvx.IoCProvider.Resolve<IUnitOfWork>();
            var project = new Project { MergeId = "P-1", Name = "Plant" };
            await uow.ProjectRepository.InsertAsync(project);
            var workpack = new Workpack { ParentId = project.Id, MergeId = "W-1" };
            await uow.WorkpackRepository.InsertAsync(workpack);
            var equipment = new Equipment { ParentId = workpack.Id, MergeId = "007" };
            await uow.EquipmentRepository.InsertAsync(equipment);
            var inspection = new Inspection { ParentId = equipment.Id, State = InspectionState.ClosedLocal };
            // The equipment is attached to the inspection itself as well as linked through
            // ParentId.
            inspection.SetEquipment(equipment);
            await uow.InspectionRepository.InsertAsync(inspection);
            using var itr = Mvx.IoCProvider.Resolve<IItrBuilderService>();
            return File.ReadAllText(await itr.CreatePdfReportAsync(inspection, Settings.Instance.UserData, false));
        }

        /// <summary>
        /// Only UpdateProfileAsync is meant to be called, and it reports refusal by returning
        /// false. Every other member throws, so an unexpected call fails the test.
        /// </summary>
        private class RefusingProfileService : IProfileRemoteService
        {
            public Task<bool> UpdateProfileAsync(UserDetails profile, System.Threading.CancellationToken cancellationToken = default) => Task.FromResult(false);

            public Task<UserDetails> GetProfileAsync(System.Threading.CancellationToken cancellationToken = default) => throw new NotSupportedException();

            public Task<Ixdetix.Data.RemoteServices.Models.StatusResponse> GetApiStatusAsync(System.Threading.CancellationToken cancellationToken = default) => throw new NotSupportedException();

            public Task<Ixdetix.Data.RemoteServices.Models.Response> SyncAsync(Stream fileStream, System.Threading.CancellationToken cancellationToken = default) => throw new NotSupportedException();
        }
    }
}
