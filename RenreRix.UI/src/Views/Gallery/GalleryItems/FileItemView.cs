/*
 * A gallery tile that shows a file as centred text bound to Text.
 */
using Xamarin.Forms;

namespace Ixdetix.Froms.Views.Gallery
{
    public class FileItemView : GalleryItemView
    {
        public static readonly BindableProperty TextProperty = BindableProperty.Create(nameof(Text), typeof(string), typeof(FileItemView));

        /// <summary>
        /// Children[0] is the label passed to the base constructor, which puts the given view first
        /// in its grid.
        /// </summary>
        public FileItemView() : base(new Label { VerticalTextAlignment = TextAlignment.Center, HorizontalTextAlignment = TextAlignment.Center })
        {
            ((Grid)Content).Children[0].SetBinding(Label.TextProperty, new Binding(nameof(Text), source: this));
        }

        public string Text
        {
            get => (string)GetValue(TextProperty);
            set => SetValue(TextProperty, value);
        }
    }
}
