namespace RenreRix.UI.Views {
    
    [global::System.ComponentModel.DesignTimeVisibleAttribute(false)]
    [global::MvvmCross.Forms.Presenters.Attributes.MvxContentPagePresentationAttribute(Animated=true)]
    public partial class EquipmentsPage : global::RenreRix.UI.Pages.RenreRixPage<global::RenreRix.UI.ViewModels.EquipmentsViewModel> {
        
        public EquipmentsPage() {
            InitializeComponent();
        }
        protected override void OnBindingContextChanged() {
            base.OnBindingContextChanged();
            this.ViewModel.Alert += (s, message) =>
            {
                DisplayAlert("", message, "OK");
            };

        }
    }
}
