using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RenreRix.UI.Views
{
    /// <summary>
    /// The equipment form of an EquipmentDetailsViewModel (the binding context): its fields with the Ex pick lists, the Ex marking they give, the safety barrier, save and cancel.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EquipmentFormView : ContentView
    {
        public EquipmentFormView()
        {
            InitializeComponent();
        }
    }
}
