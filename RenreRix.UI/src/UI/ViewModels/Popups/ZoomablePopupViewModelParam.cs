using RenreRix.Data.Entities;

namespace RenreRix.UI.ViewModels.Popups
{
    /// <summary>
    /// The image to show: an attachment's file, or else an embedded resource.
    /// </summary>
    public class ZoomablePopupViewModelParam
    {
        public Attachment Attachment { get; set; }

        public string EmbeddedResourceId { get; set; }
    }
}
