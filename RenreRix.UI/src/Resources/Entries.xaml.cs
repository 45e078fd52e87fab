using Xamarin.Forms;
using Xamarin.Forms.Xaml;
namespace RenreRix.Resources {

    /// <summary>
    /// Compiled, so its merges of the dictionaries beside it resolve from this folder.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Entries : ResourceDictionary {
        public Entries() {
            InitializeComponent();
        }
    }
}
