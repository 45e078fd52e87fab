/*
 * Popup page that polls its Browser every two seconds, calling GetHeightOfWebViewAsync on the main
 * thread whenever Browser is visible. The polling starts in the constructor and ends once
 * OnDisappearing sets a flag that the timer checks.
 */
using Rg.Plugins.Popup.Pages;
using System;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using Xamarin.Forms.Xaml;
using Ixdetix.Forms.Pages.Base;
using Ixdetix.ViewModels.Popups;
using FFImageLoading.Svg.Forms;

namespace Ixdetix.Forms.Pages.Popups
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class InformationPage : MvxPopupPage<InformationViewModel>
    {
        #region Private members

        /// <summary>
        /// Read at each tick; once true, the callback returns false and Device.StartTimer stops
        /// repeating.
        /// </summary>
        private bool stopRefreshTimer = false;

        #endregion

        #region Constructors

        public InformationPage()
        {
            this.InitializeComponent();

            Device.StartTimer(
                TimeSpan.FromSeconds(2),
                () =>
                {
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        try
                        {
                            if (this.Browser.IsVisible)
                                await this.Browser.GetHeightOfWebViewAsync();
                        }
                        catch
                        {

                        }
                    });
                    // This returns before the queued height call runs, so one last call can still
                    // run after the stop.
                    return !this.stopRefreshTimer;
                });
        }

        #endregion

        #region Overrides

        protected override void OnDisappearing()
        {
            // Takes effect at the next tick, up to two seconds later.
            this.stopRefreshTimer = true;

            base.OnDisappearing();
        }

        #endregion
    }
}
