/*
 * Code-behind for the projects page: it loads the compiled XAML and, once the binding context is
 * set, shows the view model's alert messages as dialogs.
 */
using MvvmCross.Forms.Presenters.Attributes;
using System.ComponentModel;
using RenreRix.UI.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RenreRix.UI.Pages
{
    [DesignTimeVisible(false)]
    [MvxContentPagePresentation(Animated = true)]
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ProjectsPage : RenreRixPage<ProjectsViewModel>
    {
        public ProjectsPage()
        {
            InitializeComponent();
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            // Each message appears in a dialog with an empty title and one OK button; the returned
            // task is not awaited.
            ViewModel.Alert += (s, message) => DisplayAlert("", message, "OK");
        }
    }
}
