/*
 * Page code that, once a checkbox becomes checked, smoothly scrolls its scroll view to the bottom
 * of the content; it also attaches a scroll listener when the page is built.
 */
using MvvmCross.Forms.Presenters.Attributes;
using System.ComponentModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using RenreRix.Data.Entities;
using RenreRix.UI.UiModels;
using RenreRix.UI.ViewModels;

namespace RenreRix.UI.Pages
{
	[DesignTimeVisible(false)]
	[MvxContentPagePresentation(Animated = true)]
	public partial class AdvancedInspectionsPage : RenreRixPage<AdvancedInspectionsViewModel>
	{
		public AdvancedInspectionsPage()
		{
			// Must run before the next line, because the XAML load creates the named
			// ScrollViewContainer element.
			InitializeComponent ();
            ScrollViewContainer.Scrolled += ScrollViewContainer_Scrolled;
        }

        private void ScrollViewContainer_Scrolled(object sender, ScrolledEventArgs e)
        {
			var scrollableSize = (ScrollViewContainer.ContentSize.Height - ScrollViewContainer.Height);
            var pos = e.ScrollY;
        }

        private async void SetAllOkCheckBox_CheckedChanged(object sender, CheckedChangedEventArgs e)
        {
			// Only checking scrolls; unchecking leaves the scroll position unchanged.
			if (e.Value)
			{
				await ScrollViewContainer.ScrollToAsync(0, ScrollViewContainer.ContentSize.Height, true);
			}
        }
    }
}
