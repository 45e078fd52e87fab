/*
 * Code-behind for a popup page typed to QuestionViewModel; its layout comes from the page's XAML.
 */
using Ixdetix.Forms.Pages.Base;
using Ixdetix.ViewModels.Popups;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Ixdetix.Forms.Pages.Popups
{
    public partial class QuestionPage : MvxPopupPage<QuestionViewModel>
    {
        public QuestionPage()
        {
            // Builds the controls declared in XAML, so they exist before the page is shown.
            InitializeComponent();
        }
    }
}
