/*
 * Gives each test a new phone for the app: its own temporary data folder, and the endpoint of the
 * API server fixture that the test class shares. StartAsync launches the app through PhoneHost.
 * Run then sends screen commands, whose replies are the rendered screen. Top, Projects and the
 * repository helpers reach the running app through MvvmCross statics, so they only work after
 * StartAsync. Dispose puts the network back online and frees pooled SQLite connections so the
 * folder can be deleted.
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
    /// <summary>
    /// The app started as the host starts it, against the stand-in API server, driven through the
    /// phone's screen.
    /// </summary>
    public abstract class AppTestBase : IClassFixture<RemoteTests.Server>, IDisposable
    {
        protected readonly string endpoint;
        protected readonly string folder = Path.Combine(Path.GetTempPath(), "renrerix-app-" + Guid.NewGuid().ToString("N"));
        protected PhoneScreen screen;
        protected int askedEmails;

        protected AppTestBase(RemoteTests.Server server) => endpoint = server.App.Urls.First() + "/";

        protected static Page Top => MvxFormsSetup.Presenter.TopPage;

        /// <summary>
        /// The cast only succeeds once the top page is bound to a ProjectsViewModel, that is, after
        /// sign-in has reached the projects page.
        /// </summary>
        protected static ProjectsViewModel Projects => (ProjectsViewModel)Top.BindingContext;

        protected async Task StartAsync() => screen = await PhoneHost.StartAsync(folder, endpoint);

        protected Task<string> Run(string command) => screen.RunAsync(command);

        protected async Task SignInAsync(string email)
        {
            // Replaces the email prompt with one that counts its calls, so tests can prove that a
            // refused login never got as far as asking.
            B2CAuthenticationService.AskEmail = () =>
            {
                askedEmails++;
                return Task.FromResult(email);
            };
            // Accept must come before Log in, because without the accepted terms the login is
            // refused.
            await Run("tap Accept");
            await Run("tap Log in");
        }

        protected static async Task AddProjectsAsync(params string[] names)
        {
            // Each helper resolves and disposes its own repository, writing straight to the store
            // without going through the UI; MergeId is the name upper-cased, so "Alpha plant" gets
            // "ALPHA PLANT".
            using var repository = Mvx.IoCProvider.Resolve<IProjectRepository>();
            foreach (var name in names)
            {
                await repository.InsertAsync(new Project { Name = name, MergeId = name.ToUpperInvariant(), ClientName = "Acme" });
            }
        }

        protected static async Task<string[]> StoredProjectsAsync()
        {
            using var repository = Mvx.IoCProvider.Resolve<IProjectRepository>();
            return (await repository.GetAsync()).Select(p => p.Name).OrderBy(n => n).ToArray();
        }

        public void Dispose()
        {
            Connectivity.Offline = false;
            Microsoft.Data.Sqlite.SqliteConnection.ClearAllPools();
            // An IOException from a file still held open is swallowed, so cleanup cannot fail the
            // test.
            try { Directory.Delete(folder, true); } catch (IOException) { }
        }
    }
}
