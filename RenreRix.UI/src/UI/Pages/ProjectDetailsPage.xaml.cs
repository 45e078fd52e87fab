/*
 * Shows a project's details page and turns alert messages raised by its view model into alert
 * dialogs.
 */
namespace RenreRix.UI.Pages
{
	using System.ComponentModel;
	using RenreRix.UI.ViewModels;
	using MvvmCross.Forms.Presenters.Attributes;
	using RenreRix.Data.Repositories;
	using Rg.Plugins.Popup.Pages;
	using RenreRix.Data.Entities;
	using RenreRix.UI.Views;
	using MvvmCross.Logging;
	using Xamarin.Forms;
	using Xamarin.Forms.Xaml;
	using MvvmCross.Plugin.Messenger;
	using MvvmCross;

	[DesignTimeVisible(false)]
	public partial class ProjectDetailsPage : RenreRixPage<ProjectDetailsViewModel>
	{
		public ProjectDetailsPage()
		{
			this.InitializeComponent();
		}

		protected override void OnBindingContextChanged()
		{
			base.OnBindingContextChanged();
			// Subscribes after the base handler has run; each message raised by the view model
			// appears in a dialog with an empty title and a single OK button.
			this.ViewModel.Alert += (s, message) => DisplayAlert("", message, "OK");
		}
	}
}
