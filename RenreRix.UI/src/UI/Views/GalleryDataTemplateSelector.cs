/*
 * Chooses a gallery tile's template: attachments whose type includes the Photo flag get
 * PhotoTemplate, all others FileTemplate.
 */
using RenreRix.Data.Entities;
using RenreRix.UI.UiModels;
using Xamarin.Forms;

namespace RenreRix.UI.Views
{
    /// <summary>
    /// Photos show as thumbnails, other files by name.
    /// </summary>
    public class GalleryDataTemplateSelector : DataTemplateSelector
    {
        public DataTemplate PhotoTemplate { get; set; }

        public DataTemplate FileTemplate { get; set; }

        /// <summary>
        /// Every item must be an AttachmentUiModel, or the cast throws; HasFlag keeps a type that
        /// combines Photo with other flags on PhotoTemplate.
        /// </summary>
        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
            => ((AttachmentUiModel)item).Entity.Type.HasFlag(AttachmentType.Photo) ? PhotoTemplate : FileTemplate;
    }
}
