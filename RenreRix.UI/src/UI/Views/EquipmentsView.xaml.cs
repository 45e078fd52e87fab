using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RenreRix.UI.Views
{
    /// <summary>
    /// The equipment rows of an EquipmentsViewModel (the binding context): the state of the last
    /// inspection and the displayed column; a tap opens the equipment, the bin (while IsEditing)
    /// deletes it.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EquipmentsView : StackLayout
    {
        public static readonly BindableProperty IsEditingProperty = BindableProperty.Create(nameof(IsEditing), typeof(bool), typeof(EquipmentsView), true);

        public EquipmentsView()
        {
            InitializeComponent();
        }

        public bool IsEditing
        {
            get => (bool)GetValue(IsEditingProperty);
            set => SetValue(IsEditingProperty, value);
        }
    }
}
