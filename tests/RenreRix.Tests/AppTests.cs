/*
 * Drives the app end to end through start-up, the login page, the developer panel, sign-in and the
 * projects page. Each test starts the app in its own folder and sends it text commands (tap, type,
 * pick, nfc, show). The reply to each command is the rendered screen. Assertions also read the
 * state behind the screen: the top page, the projects view model, Settings.Instance and the stored
 * projects. A command that opens a dialog is started without awaiting, the dialog is answered by a
 * later Run, and only then is the command awaited.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using B2C;
using MvvmCross;
using MvvmCross.Forms.Core;
using MvvmCross.Plugin.Messenger;
using RenreRix.Data.Entities;
using RenreRix.Data.Messages;
using RenreRix.Data.Repositories;
using RenreRix.Host;
using RenreRix.UI.Pages;
using RenreRix.UI.ViewModels;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xunit;

namespace RenreRix.Tests
{
    /// <summary>Sign-in and the projects list.</summary>
    public class AppTests : AppTestBase
    {
        public AppTests(RemoteTests.Server server) : base(server) { }

        [Fact]
        public async Task Start_ShowsLoginWithTermsButtonsAndLogin()
        {
            await StartAsync();
            var page = screen.Show();

            Assert.IsType<LoginPage>(Top);
            foreach (var text in new[] { "Privacy policy", "Terms and conditions", "[ ]", "I accept the terms", "Log in" })
            {
                Assert.Contains(text, page);
            }
        }

        [Fact]
        public async Task Start_ListensForNfcTags()
        {
            await StartAsync();
            var serials = new List<string>();
            // A strong reference keeps the handler alive even though only the lambda holds it; the
            // using disposes the subscription when the test ends.
            using var subscription = Mvx.IoCProvider.Resolve<IMvxMessenger>().Subscribe<NfcReadMessage>(m => serials.Add(m.SerialNumber), MvxReference.Strong);
            await Run("show");
            await Run("nfc 04A2B3");

            Assert.Contains("04A2B3", serials);
        }

        [Fact]
        public async Task DeveloperPanel_AfterElevenLogoTaps_SwitchesTheEndpoint()
        {
            await StartAsync();
            // Exactly eleven taps, the count the test name ties to opening the developer panel;
            // the pick below needs that panel.
            for (var i = 0; i < 11; i++)
            {
                await Run("tap #1");
            }
            await Run("pick EnvironmentPicker TEST");

            // Save's reply mentions a restart, yet the endpoint and test flag in Settings change
            // at once.
            Assert.Contains("RESTART", await Run("tap Save"));
            Assert.Equal(Endpoints.ApiServiceUrlTest, Settings.Instance.Endpoint);
            Assert.True(Settings.Instance.IsTestEnvironment);
        }

        [Fact]
        public async Task Login_IsRefusedUntilTermsAreAccepted_AndWithoutNetwork()
        {
            await StartAsync();
            // The first Log in comes before Accept and the second comes while offline, so
            // askedEmails staying 0 shows that neither attempt reached the prompt.
            B2CAuthenticationService.AskEmail = () => Task.FromResult(++askedEmails + "@test.example");
            await Run("tap Log in");
            Connectivity.Offline = true;
            await Run("tap Accept");
            await Run("tap Log in");

            Assert.Equal(0, askedEmails);
            Assert.IsType<LoginPage>(Top);
            Assert.Null(Settings.Instance.AccessToken);
        }

        [Fact]
        public async Task SignIn_OpensProjects_AndStoresTheSession()
        {
            var email = Guid.NewGuid().ToString("N") + "@test.example";
            await StartAsync();
            await AddProjectsAsync("Alpha plant");
            await SignInAsync(email);

            Assert.IsType<ProjectsPage>(Top);
            Assert.Equal(new[] { "Alpha plant" }, Projects.FilteredItems.Select(p => p.Name));
            Assert.Contains("Free storage: ", Projects.StorageInformationString);
            Assert.NotNull(Settings.Instance.AccessToken);
            // The signed-in user's email and the remembered last-login email must both be the
            // address typed at the prompt.
            Assert.Equal((email, email), (Settings.Instance.UserData.Email, Settings.Instance.LastLoginEmail));
        }

        /// <summary>
        /// Covers Yes with and without a photo on disk and No with one; on No the app stays signed
        /// out with the first user's project and photo kept, and on Yes both are gone and the
        /// second user is in.
        /// </summary>
        [Theory]
        [InlineData(true, true)]
        [InlineData(true, false)]
        [InlineData(false, true)]
        public async Task SignInAsAnotherUser_WipesLocalDataOnYes_StaysSignedOutOnNo(bool wipe, bool photos)
        {
            await StartAsync();
            await SignInAsync("first@test.example");
            await AddProjectsAsync("Alpha plant");
            var attachment = Path.Combine(FileSystem.AppDataDirectory, "attachments", "photo.jpg");
            if (photos)
            {
                Directory.CreateDirectory(Path.GetDirectoryName(attachment));
                File.WriteAllText(attachment, "jpg");
            }

            // Restarting on the same folder keeps the first user's database, settings and files,
            // so signing in with another email raises the different-user question.
            await StartAsync();
            await SignInAsync("second@test.example");
            Assert.Contains("different user", screen.Show());
            await Run(wipe ? "tap Yes" : "tap No");

            Assert.Equal(wipe, Top is ProjectsPage);
            Assert.Equal(wipe ? "second@test.example" : null, Settings.Instance.UserData?.Email);
            Assert.Equal(wipe ? 0 : 1, (await StoredProjectsAsync()).Length);
            // The photo survives only when it was written and the wipe was refused, e.g. (wipe
            // false, photos true) gives true.
            Assert.Equal(!wipe && photos, File.Exists(attachment));
        }

        [Fact]
        public async Task Projects_SearchShowsMatchesOnly()
        {
            await StartAsync();
            await AddProjectsAsync("Alpha plant", "Beta refinery");
            await SignInAsync("search@test.example");

            // Typing text filters by name; typing nothing clears the filter, bringing back both
            // projects.
            await Run("type Search refinery");
            Assert.Equal(new[] { "Beta refinery" }, Projects.FilteredItems.Select(p => p.Name));
            Assert.Contains("No projects yet", await Run("type Search pipeline"));
            await Run("type Search");
            Assert.Equal(2, Projects.FilteredItems.Count);
        }

        [Fact]
        public async Task Projects_DeleteAsksFirst()
        {
            await StartAsync();
            await AddProjectsAsync("Alpha plant", "Beta refinery");
            await SignInAsync("delete@test.example");

            // The command waits on a confirmation, so it runs unawaited until "tap No" answers it;
            // awaiting first would never finish.
            var deleting = Projects.DeleteCommand.ExecuteAsync(Projects.FilteredItems[0]);
            await Run("tap No");
            await deleting;
            Assert.Equal(2, (await StoredProjectsAsync()).Length);
            deleting = Projects.DeleteCommand.ExecuteAsync(Projects.FilteredItems[0]);
            // The second delete is checked to show the question before it is confirmed.
            Assert.Contains("Delete this project", await Run("show"));
            await Run("tap Yes");
            await deleting;

            Assert.Equal(new[] { "Beta refinery" }, await StoredProjectsAsync());
            Assert.Equal(new[] { "Beta refinery" }, Projects.FilteredItems.Select(p => p.Name));
        }

        [Fact]
        public async Task Unauthorized_ReturnsToLogin()
        {
            await StartAsync();
            await SignInAsync("expired@test.example");
            Assert.IsType<ProjectsPage>(Top);

            // Navigation is checked after a further screen command rather than straight after
            // Publish.
            Mvx.IoCProvider.Resolve<IMvxMessenger>().Publish(new UnauthorizedMessage(this));
            await Run("show");

            Assert.IsType<LoginPage>(Top);
        }
    }
}
