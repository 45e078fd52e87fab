/*
 * Code-behind for a XAML resource dictionary compiled ahead of time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
namespace RenreRix.Resources {

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Pickers : ResourceDictionary {
        public Pickers() {
            // Loads the XAML-declared resources; without this call the dictionary stays empty.
            InitializeComponent();
        }
    }
}
