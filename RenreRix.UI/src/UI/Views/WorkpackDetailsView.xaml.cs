/*
 * A frame view with a bindable property that holds a WorkpackDetailsViewModel, so XAML or parent
 * code can bind one into it.
 */
using RenreRix.UI.ViewModels;
using Sharpnado.MaterialFrame;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RenreRix.UI.Views {
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class WorkpackDetailsView : MaterialFrame{
        /// <summary>
        /// No default value or change callback is given, so the property starts as null.
        /// </summary>
        public static readonly BindableProperty WorkpackDetailsViewModelProperty = BindableProperty.Create(nameof(WorkpackDetailsViewModel), typeof(WorkpackDetailsViewModel), typeof(WorkpackDetailsView));

        public WorkpackDetailsViewModel WorkpackDetailsViewModel {
            // The cast yields null until a value is set or bound.
            get => (WorkpackDetailsViewModel)GetValue(WorkpackDetailsViewModelProperty);
            set => SetValue(WorkpackDetailsViewModelProperty, value);
        }

        public WorkpackDetailsView() {
            // Builds the compiled XAML layout.
            InitializeComponent();
        }
    }
}
