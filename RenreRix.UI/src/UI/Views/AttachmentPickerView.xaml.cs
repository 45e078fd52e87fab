/*
 * Code-behind for an attachment picker view whose XAML layout is compiled at build time.
 */
using RenreRix.UI.ViewModels;
using System.CodeDom.Compiler;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RenreRix.UI.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AttachmentPickerView : BaseAttachmentView
    {
        public AttachmentPickerView()
        {
            // Builds the elements declared in XAML, so they exist before use.
            InitializeComponent();
        }
    }
}
