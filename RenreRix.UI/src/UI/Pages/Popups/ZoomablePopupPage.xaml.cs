/*
 * Code-behind for a popup page bound to ZoomablePopupViewModel, with its XAML compiled at build
 * time.
 */
using Ixdetix.Forms.Pages.Base;
using RenreRix.UI.ViewModels.Popups;
using Xamarin.Forms.Xaml;

namespace RenreRix.UI.Pages.Popups
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class ZoomablePopupPage : MvxPopupPage<ZoomablePopupViewModel>
	{
		public ZoomablePopupPage()
		{
			// Builds the controls declared in the page's XAML, which must happen before any is
			// used.
			this.InitializeComponent();
		}
	}
}
