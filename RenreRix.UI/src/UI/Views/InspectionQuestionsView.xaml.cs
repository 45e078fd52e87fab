using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RenreRix.UI.Views
{
    /// <summary>
    /// The custom inspection questions of a project, workpack or equipment: a tap edits one, the
    /// bin deletes it. The rows take taps only while the owner is being edited.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class InspectionQuestionsView : StackLayout
    {
        public static readonly BindableProperty IsEditingProperty = BindableProperty.Create(nameof(IsEditing), typeof(bool), typeof(InspectionQuestionsView), true);

        public InspectionQuestionsView()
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
