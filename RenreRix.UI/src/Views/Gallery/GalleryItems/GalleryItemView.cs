/*
 * Base for gallery tiles: it wraps a subclass's view in a single-cell Grid and overlays a tick and
 * a delete button. Their visibility and command come from this tile's own bindable properties.
 */
using System.Windows.Input;
using Xamarin.Forms;

namespace Ixdetix.Froms.Views.Gallery
{
    /// <summary>
    /// A gallery tile: its content, a tick while selected and, unless read-only, a delete button
    /// that passes the tile's item to DeleteCommand.
    /// </summary>
    public abstract class GalleryItemView : ContentView
    {
        public static readonly BindableProperty IsSelectedProperty = BindableProperty.Create(nameof(IsSelected), typeof(bool), typeof(GalleryItemView), false);

        public static readonly BindableProperty DeleteCommandProperty = BindableProperty.Create(nameof(DeleteCommand), typeof(ICommand), typeof(GalleryItemView));

        public static readonly BindableProperty IsReadonlyProperty = BindableProperty.Create(nameof(IsReadonly), typeof(bool), typeof(GalleryItemView), false);

        protected GalleryItemView(View view)
        {
            // The tick shows only while IsSelected is true, and IsSelected defaults to false.
            var selected = new Label { Text = "✓", HorizontalOptions = LayoutOptions.Start, VerticalOptions = LayoutOptions.Start };
            selected.SetBinding(IsVisibleProperty, new Binding(nameof(IsSelected), source: this));
            var delete = new ImageButton { StyleId = "Delete", HorizontalOptions = LayoutOptions.End, VerticalOptions = LayoutOptions.Start, WidthRequest = 24, HeightRequest = 24 };
            // A dynamic resource, so the icon follows the IconClose resource found up the tile's
            // resource chain, including later changes to it.
            delete.SetDynamicResource(ImageButton.SourceProperty, "IconClose");
            delete.SetBinding(ImageButton.CommandProperty, new Binding(nameof(DeleteCommand), source: this));
            // "." binds the parameter to the tile's binding context, so DeleteCommand receives the
            // item the tile shows.
            delete.SetBinding(ImageButton.CommandParameterProperty, new Binding("."));
            // The button is hidden while IsReadonly is true; with the default false it shows.
            delete.SetBinding(IsVisibleProperty, new Binding(nameof(IsReadonly), source: this, converter: new Ixdetix.Forms.Converters.NegateBooleanConverter()));
            // All three share one Grid cell, and later children draw on top. The content must stay
            // first, since subclasses reach it as Children[0].
            Content = new Grid { Children = { view, selected, delete } };
        }

        public bool IsSelected
        {
            get => (bool)GetValue(IsSelectedProperty);
            set => SetValue(IsSelectedProperty, value);
        }

        public ICommand DeleteCommand
        {
            get => (ICommand)GetValue(DeleteCommandProperty);
            set => SetValue(DeleteCommandProperty, value);
        }

        public bool IsReadonly
        {
            get => (bool)GetValue(IsReadonlyProperty);
            set => SetValue(IsReadonlyProperty, value);
        }
    }
}
