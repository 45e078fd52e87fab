// Stand-in for Rg.Plugins.Popup's PopupPage and its navigation extensions: a popup is a page shown modally.
using System;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace Rg.Plugins.Popup.Pages
{
    public class PopupPage : ContentPage
    {
        public static readonly BindableProperty CloseWhenBackgroundIsClickedProperty =
            BindableProperty.Create(nameof(CloseWhenBackgroundIsClicked), typeof(bool), typeof(PopupPage), true);

        public bool CloseWhenBackgroundIsClicked
        {
            get => (bool)GetValue(CloseWhenBackgroundIsClickedProperty);
            set => SetValue(CloseWhenBackgroundIsClickedProperty, value);
        }

        public event EventHandler BackgroundClicked;

        /// <summary>A tap outside the popup's content; tells whether the popup should close.</summary>
        public bool SendBackgroundClick()
        {
            BackgroundClicked?.Invoke(this, EventArgs.Empty);
            return CloseWhenBackgroundIsClicked;
        }
    }
}

namespace Rg.Plugins.Popup.Extensions
{
    using Rg.Plugins.Popup.Pages;

    public static class NavigationExtensions
    {
        public static Task PushPopupAsync(this INavigation sender, PopupPage page, bool animate = true) => sender.PushModalAsync(page, animate);

        public static Task PopPopupAsync(this INavigation sender, bool animate = true) => sender.PopModalAsync(animate);
    }
}
