/*
 * Popup page code-behind that builds its XAML layout and shows alert messages raised by its view
 * model.
 */
using System.ComponentModel;
using Rg.Plugins.Popup.Pages;

using Xamarin.Forms;

namespace RenreRix.UI.Pages
{
	[DesignTimeVisible(false)]
	public partial class EquipmentSelectorPopupPage
	{

		public EquipmentSelectorPopupPage()
		{
			InitializeComponent();
		}

		protected override void OnBindingContextChanged()
		{
			base.OnBindingContextChanged();
			// Each Alert message opens a dialog with no title and one OK button.
			ViewModel.Alert += (s, message) => DisplayAlert("", message, "OK");
		}
	}
}
