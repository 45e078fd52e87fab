/*
 * Gives each test its own data layer in a new temporary folder. Start points Xamarin.Essentials at
 * that folder, keeps the database there and fills a new MvvmCross container with the module
 * registrations. Test settings, the file system and a messenger are registered as singletons
 * before the registrations run. Both Platform.Init and MvxIoCProvider.Initialize change state that
 * the whole process reads, such as Mvx.IoCProvider. For that reason the assembly attribute turns
 * off parallel test runs.
 */
using System;
using System.IO;
using MvvmCross;
using MvvmCross.IoC;
using MvvmCross.Plugin.Messenger;
using RenreRix.Data;
using RenreRix.Data.Azure.Entities;
using RenreRix.Data.Services;
using Xamarin.Essentials.Implementation;
using Xamarin.Essentials.Interfaces;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace RenreRix.Tests
{
    /// <summary>
    /// The data layer wired as the app wires it: a fresh container with the ModuleRegistry
    /// registrations, over a fresh temporary phone folder.
    /// </summary>
    public sealed class DataApp : IDisposable
    {
        public string Folder { get; private set; }
        public TestSettings Settings { get; private set; }
        /// <summary>
        /// The same container that Mvx.IoCProvider returns after Start, so code that resolves
        /// through Mvx sees these registrations.
        /// </summary>
        public IMvxIoCProvider IoC { get; private set; }

        public static DataApp Start()
        {
            // The "N" GUID format gives 32 hex digits with no hyphens, making every start's folder
            // unique.
            var app = new DataApp { Folder = Path.Combine(Path.GetTempPath(), "renrerix-test-" + Guid.NewGuid().ToString("N")) };
            Xamarin.Essentials.Platform.Init(app.Folder);
            // Read after Platform.Init, so the database folder is the new temporary folder.
            app.Settings = new TestSettings { DatabaseFolderPath = Xamarin.Essentials.FileSystem.AppDataDirectory };
            app.IoC = MvxIoCProvider.Initialize();
            app.IoC.RegisterSingleton<ISettingService>(app.Settings);
            app.IoC.RegisterSingleton<IFileSystem>(new FileSystemImplementation());
            app.IoC.RegisterSingleton<IMvxMessenger>(new MvxMessengerHub());
            app.IoC.RegistertServices();
            app.IoC.RegistertRemoteServices();
            app.IoC.RegistertRepositories();
            app.IoC.RegistertDatabase();
            return app;
        }

        /// <summary>
        /// A shortcut for IoC.Resolve on this app's container.
        /// </summary>
        public T Resolve<T>() where T : class => IoC.Resolve<T>();

        public void Dispose()
        {
            // Pooled SQLite connections are cleared first so they no longer hold the database file
            // open when the folder is deleted.
            Microsoft.Data.Sqlite.SqliteConnection.ClearAllPools();
            // An IOException is ignored so that a file still in use does not fail the test; the
            // folder may then stay behind.
            try { Directory.Delete(Folder, true); } catch (IOException) { }
        }
    }

    /// <summary>
    /// Holds settings in memory so tests can set values directly, as the report test does with
    /// CompanyLogo.
    /// </summary>
    public class TestSettings : ISettingService
    {
        public string Endpoint { get; set; }
        public bool IsTestEnvironment { get; set; }
        public string DatabaseFolderPath { get; set; }
        public string AccessToken { get; set; }
        /// <summary>
        /// Only a null token counts as logged out.
        /// </summary>
        public bool IsLoggedin => AccessToken != null;
        public UserDetails UserData { get; set; }
        public string CompanyLogo { get; set; }
        public string Signature { get; set; }
    }
}
