/*
 * Xamarin.Forms page for GuidedInspectionsViewModel, which MvvmCross presents with animation and
 * the designer toolbox hides.
 */
using System.ComponentModel;
using RenreRix.UI.ViewModels;
using MvvmCross.Forms.Presenters.Attributes;
using Xamarin.Forms;

namespace RenreRix.UI.Pages
{
    [DesignTimeVisible(false)]
    [MvxContentPagePresentation(Animated = true)]
    public partial class GuidedInspectionsPage : RenreRixPage<GuidedInspectionsViewModel>
    {
        public GuidedInspectionsPage()
        {
            // Loads the XAML markup; named elements stay null until this runs.
            InitializeComponent();
        }
    }
}
