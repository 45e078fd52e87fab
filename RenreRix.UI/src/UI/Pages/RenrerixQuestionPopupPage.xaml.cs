using System.ComponentModel;
using Ixdetix.Forms.Pages.Base;
using RenreRix.UI.ViewModels.Popups;

namespace RenreRix.UI.Pages
{
    /// <summary>
    /// A reusable popup page that can display a question with multiple answer options.
    /// </summary>
    [DesignTimeVisible(false)]
    public partial class RenrerixQuestionPopupPage : MvxPopupPage<RenrerixQuestionViewModel>
    {
        /// <summary>
        /// Creates a new RenrerixQuestionPopupPage
        /// </summary>
        public RenrerixQuestionPopupPage()
        {
            // Loads the XAML; TranslateConverter, LinkButtonStyle and IsNotNullOrEmptyConverter
            // must exist in application resources, or loading throws.
            InitializeComponent();
        }
    }
}
