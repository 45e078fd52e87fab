using RenreRix.UI.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RenreRix.UI.Views
{
    /// <summary>
    /// The inspections of an equipment: state icon and date; a tap reopens one, the bin deletes
    /// it. An inspection whose equipment no longer fits the edited equipment shows a warning.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class InspectionsCollectionView : StackLayout
    {
        public static readonly BindableProperty ViewModelProperty = BindableProperty.Create(nameof(ViewModel), typeof(InspectionsViewModel), typeof(InspectionsCollectionView));

        public InspectionsCollectionView()
        {
            InitializeComponent();
        }

        public InspectionsViewModel ViewModel
        {
            get => (InspectionsViewModel)GetValue(ViewModelProperty);
            set => SetValue(ViewModelProperty, value);
        }
    }
}
