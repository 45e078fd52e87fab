/*
 * Backs the settings page: it shows the view model's alert messages in a dialog, shares the
 * database file through the system share sheet, resets the database and opens an external web
 * page. A reset clears pooled SQLite connections, deletes the file and then registers the database
 * again.
 */
#region Using Directives

using RenreRix.UI.ViewModels;

using System;
using System.ComponentModel;
using System.IO;

using Xamarin.Essentials;
using Xamarin.Forms.Xaml;
using RenreRix.Data;
using MvvmCross;
#endregion
namespace RenreRix.UI.Pages
{
    [DesignTimeVisible(false)]
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SettingsPage : RenreRixPage<SettingsViewModel>
    {
        public SettingsPage()
        {
            InitializeComponent();
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            ViewModel.Alert += (s, message) => DisplayAlert("", message, "OK");
        }

        async void Db_Clicked(object sender, EventArgs e)
        {
            await Share.RequestAsync(new ShareFileRequest
            {
                Title = "Database export for developers", 
                File = new ShareFile(ModuleRegistry.GetDatabaseFilePath(Mvx.IoCProvider))
            });
        }

        void Reset_Clicked(object sender, EventArgs e)
        {
            var databasePath = ModuleRegistry.GetDatabaseFilePath(Mvx.IoCProvider);
            // Clearing pools first lets no pooled connection keep the file open while it is
            // deleted.
            Microsoft.Data.Sqlite.SqliteConnection.ClearAllPools();
            File.Delete(databasePath);
            ModuleRegistry.RegistertDatabase(Mvx.IoCProvider);
        }

        void Button_Clicked(object sender, EventArgs e)
        {
            // The open task is discarded rather than awaited, so the handler returns at once.
            _ = Browser.OpenAsync("http://www.product-site.example", BrowserLaunchMode.External);
        }
    }
}
