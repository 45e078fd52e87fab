/*
 * A gallery strip: a take-picture button followed by a horizontally scrolling stack that
 * BindableLayout fills from ItemsSource, one view per item made by ItemTemplate. The bindable
 * properties forward to inner controls, either through change callbacks (template and items source
 * go to the private stack) or through bindings with this view as source (orientation, commands,
 * the button's image and visibility). Every tile the stack gains gets a tap recognizer that sends
 * its item to ItemTappedCommand.
 */
using System.Collections;
using System.Windows.Input;
using Xamarin.Forms;

namespace Ixdetix.Froms.Views.Gallery
{
    /// <summary>
    /// A scrolling row of item tiles made from ItemTemplate (a template or a selector); a tap on a
    /// tile passes its item to ItemTappedCommand. The take-picture button comes first.
    /// </summary>
    public class HorizontalGalleryView : ContentView
    {
        /// <summary>
        /// Only the inner item stack follows this; the outer row and the scroll view stay
        /// horizontal, so Vertical piles the tiles up inside a horizontally scrolling area.
        /// </summary>
        public static readonly BindableProperty OrientationProperty = BindableProperty.Create(nameof(Orientation), typeof(StackOrientation), typeof(HorizontalGalleryView), StackOrientation.Horizontal);

        /// <summary>
        /// Applied through SetTemplate, which picks the BindableLayout slot by the template's
        /// runtime type.
        /// </summary>
        public static readonly BindableProperty ItemTemplateProperty = BindableProperty.Create(nameof(ItemTemplate), typeof(DataTemplate), typeof(HorizontalGalleryView),
            propertyChanged: (bindable, oldValue, newValue) => ((HorizontalGalleryView)bindable).SetTemplate((DataTemplate)newValue));

        /// <summary>
        /// Forwarded straight to the private stack. BindableLayout then creates the tile views, and
        /// for collections that raise change notifications it also adds and removes them.
        /// </summary>
        public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create(nameof(ItemsSource), typeof(IEnumerable), typeof(HorizontalGalleryView),
            propertyChanged: (bindable, oldValue, newValue) => BindableLayout.SetItemsSource(((HorizontalGalleryView)bindable).items, (IEnumerable)newValue));

        public static readonly BindableProperty ItemTappedCommandProperty = BindableProperty.Create(nameof(ItemTappedCommand), typeof(ICommand), typeof(HorizontalGalleryView));

        public static readonly BindableProperty TakePictureCommandProperty = BindableProperty.Create(nameof(TakePictureCommand), typeof(ICommand), typeof(HorizontalGalleryView));

        public static readonly BindableProperty TakePictureSourceProperty = BindableProperty.Create(nameof(TakePictureSource), typeof(ImageSource), typeof(HorizontalGalleryView));

        public static readonly BindableProperty TakePictureButtonIsVisibleProperty = BindableProperty.Create(nameof(TakePictureButtonIsVisible), typeof(bool), typeof(HorizontalGalleryView), true);

        /// <summary>
        /// Holds the item tiles; it is private, so items reach it only through ItemsSource and
        /// ItemTemplate.
        /// </summary>
        private readonly StackLayout items = new StackLayout();

        public HorizontalGalleryView()
        {
            items.SetBinding(StackLayout.OrientationProperty, new Binding(nameof(Orientation), source: this));
            // Subscribed in the constructor, before ItemsSource can be set, so every tile
            // BindableLayout adds gets its own tap recognizer, including tiles made again after a
            // new source.
            items.ChildAdded += (sender, e) =>
            {
                var tap = new TapGestureRecognizer();
                tap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding(nameof(ItemTappedCommand), source: this));
                // "." binds to the recognizer's binding context, which it takes from the tile,
                // whose context is its item; so the command receives the tapped item rather than
                // the view.
                tap.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("."));
                ((View)e.Element).GestureRecognizers.Add(tap);
            };
            // Placed before the scroll view in the outer row, so it stays in view while the tiles
            // scroll.
            var takePicture = new ImageButton { StyleId = "Add", WidthRequest = 48, HeightRequest = 48, VerticalOptions = LayoutOptions.Center };
            takePicture.SetBinding(ImageButton.SourceProperty, new Binding(nameof(TakePictureSource), source: this));
            takePicture.SetBinding(ImageButton.CommandProperty, new Binding(nameof(TakePictureCommand), source: this));
            takePicture.SetBinding(IsVisibleProperty, new Binding(nameof(TakePictureButtonIsVisible), source: this));
            Content = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Children = { takePicture, new ScrollView { Orientation = ScrollOrientation.Horizontal, Content = items } }
            };
        }

        public StackOrientation Orientation
        {
            get => (StackOrientation)GetValue(OrientationProperty);
            set => SetValue(OrientationProperty, value);
        }

        public DataTemplate ItemTemplate
        {
            get => (DataTemplate)GetValue(ItemTemplateProperty);
            set => SetValue(ItemTemplateProperty, value);
        }

        public IEnumerable ItemsSource
        {
            get => (IEnumerable)GetValue(ItemsSourceProperty);
            set => SetValue(ItemsSourceProperty, value);
        }

        public ICommand ItemTappedCommand
        {
            get => (ICommand)GetValue(ItemTappedCommandProperty);
            set => SetValue(ItemTappedCommandProperty, value);
        }

        public ICommand TakePictureCommand
        {
            get => (ICommand)GetValue(TakePictureCommandProperty);
            set => SetValue(TakePictureCommandProperty, value);
        }

        public ImageSource TakePictureSource
        {
            get => (ImageSource)GetValue(TakePictureSourceProperty);
            set => SetValue(TakePictureSourceProperty, value);
        }

        public bool TakePictureButtonIsVisible
        {
            get => (bool)GetValue(TakePictureButtonIsVisibleProperty);
            set => SetValue(TakePictureButtonIsVisibleProperty, value);
        }

        private void SetTemplate(DataTemplate template)
        {
            // A DataTemplateSelector is itself a DataTemplate, so it can arrive through
            // ItemTemplate; it goes to the selector slot, where BindableLayout asks it for a
            // template per item. A null value takes the else branch and clears the plain template.
            if (template is DataTemplateSelector selector)
            {
                BindableLayout.SetItemTemplateSelector(items, selector);
            }
            else
            {
                BindableLayout.SetItemTemplate(items, template);
            }
        }
    }
}
