using Xamarin.Forms.Xaml;

namespace RenreRix.UI.Pages.Popups
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class ZoomablePopupPage : global::Ixdetix.Forms.Pages.Base.MvxPopupPage<RenreRix.UI.ViewModels.Popups.ZoomablePopupViewModel>
	{
		public ZoomablePopupPage()
		{
			this.InitializeComponent();
		}
	}
}
