/*
 * A StackLayout whose content comes from its compiled XAML, exposing a bindable WorkpacksViewModel
 * so a parent can bind a view model into it.
 */
using RenreRix.UI.ViewModels;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RenreRix.UI.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class WorkpacksCollectionView : StackLayout
    {
        /// <summary>
        /// Registered without a default value or change callback, so the property is null until set
        /// or bound.
        /// </summary>
        public static readonly BindableProperty WorkpacksViewModelProperty = BindableProperty.Create(
            nameof(WorkpacksViewModel),
            typeof(WorkpacksViewModel),
            typeof(WorkpacksCollectionView));

        /// <summary>
        /// Goes through GetValue and SetValue so that bindings and direct assignment share one
        /// stored value.
        /// </summary>
        public WorkpacksViewModel WorkpacksViewModel
        {
            get => (WorkpacksViewModel)GetValue(WorkpacksViewModelProperty);
            set => SetValue(WorkpacksViewModelProperty, value);
        }
        public WorkpacksCollectionView()
        {
            InitializeComponent();
        }
    }
}
