/*
 * Code-behind for a compiled XAML attachment gallery view whose only logic loads its markup.
 */
using Ixdetix.Froms.Views.Gallery;
using RenreRix.UI.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RenreRix.UI.Views
{
   [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AttachmentGalleryView : BaseAttachmentView
    {
        public AttachmentGalleryView()
        {
            // Named XAML elements stay null until this call.
            InitializeComponent();
        }
    }
}
