/*
 * A gallery tile showing an image that is cropped to fill it: the base tile wraps an Image, and
 * the constructor binds the image's source to this tile's Source.
 */
using Xamarin.Forms;

namespace Ixdetix.Froms.Views.Gallery
{
    public class ThumbnailItemView : GalleryItemView
    {
        public static readonly BindableProperty SourceProperty = BindableProperty.Create(nameof(Source), typeof(ImageSource), typeof(ThumbnailItemView));

        public ThumbnailItemView() : base(new Image { Aspect = Aspect.AspectFill })
        {
            ((Grid)Content).Children[0].SetBinding(Image.SourceProperty, new Binding(nameof(Source), source: this));
        }

        public ImageSource Source
        {
            get => (ImageSource)GetValue(SourceProperty);
            set => SetValue(SourceProperty, value);
        }
    }
}
