using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RenreRix.UI.Views
{
    /// <summary>
    /// The workpack form of a WorkpackDetailsViewModel (the binding context): its fields with their pick lists, save and cancel.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class WorkpackFormView : ContentView
    {
        public WorkpackFormView()
        {
            InitializeComponent();
        }
    }
}
