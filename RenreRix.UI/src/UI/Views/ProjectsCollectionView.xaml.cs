using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RenreRix.UI.Views
{
    /// <summary>
    /// The project rows of the projects page: a tap opens a project, the bin deletes it.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ProjectsCollectionView : StackLayout
    {
        public ProjectsCollectionView()
        {
            InitializeComponent();
        }
    }
}
