using RenreRix.UI.ViewModels;
using Xamarin.Forms;

namespace RenreRix.UI.Views
{
    /// <summary>
    /// The equipment rows for a page that hands over its view model through ViewModel.
    /// </summary>
    public class EquipmentsCollectionView : EquipmentsView
    {
        public static readonly BindableProperty ViewModelProperty = BindableProperty.Create(nameof(ViewModel), typeof(EquipmentsViewModel), typeof(EquipmentsCollectionView),
            propertyChanged: (b, o, n) => ((EquipmentsCollectionView)b).BindingContext = n);

        public EquipmentsViewModel ViewModel
        {
            get => (EquipmentsViewModel)GetValue(ViewModelProperty);
            set => SetValue(ViewModelProperty, value);
        }
    }
}
