/*
 * Popup page for a new-inspection view model that shows the view model's alert messages as dialogs
 * and exposes inspection grade values as static properties.
 */
using System.ComponentModel;
using Ixdetix.Forms.Pages.Base;
using RenreRix.UI.ViewModels;
using RenreRix.Data.ExCompliances;

namespace RenreRix.UI.Pages {
	[DesignTimeVisible (false)]
	public partial class NewInspectionPopupPage : MvxPopupPage<NewInspectionViewModel> {
		public NewInspectionPopupPage ()
		{
			InitializeComponent ();
		}

        /// <summary>
        /// Each static property returns one fixed GradeOfInspection value.
        /// </summary>
        public static GradeOfInspection Visual { get; } = GradeOfInspection.Visual;
        public static GradeOfInspection Close { get; } = GradeOfInspection.Close;
        public static GradeOfInspection Detailed { get; } = GradeOfInspection.Detailed;
        public static GradeOfInspection InitialDetailed { get; } = GradeOfInspection.InitialDetailed;

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();

            // Subscribes to the current view model's Alert event whenever the binding context
            // changes.
            ViewModel.Alert += (s, message) =>
            {
                // Shows the message with an empty title and one OK button, without awaiting the
                // dialog.
                DisplayAlert("", message, "OK");
            };
        }
	}
}
