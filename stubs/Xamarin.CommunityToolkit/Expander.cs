// Stand-in for Xamarin.CommunityToolkit's Expander: a header that toggles IsExpanded when tapped, and the content
// (given, or made from ContentTemplate on the first expand) shown below it only while expanded.
using System.Linq;
using Xamarin.Forms;

namespace Xamarin.CommunityToolkit.UI.Views
{
    [ContentProperty(nameof(Content))]
    public class Expander : StackLayout
    {
        public static readonly BindableProperty IsExpandedProperty = BindableProperty.Create(nameof(IsExpanded), typeof(bool), typeof(Expander), false, BindingMode.TwoWay, propertyChanged: (b, o, n) => ((Expander)b).Update());
        public static readonly BindableProperty HeaderProperty = BindableProperty.Create(nameof(Header), typeof(View), typeof(Expander), propertyChanged: (b, o, n) => ((Expander)b).SetHeader((View)o, (View)n));
        public static readonly BindableProperty ContentProperty = BindableProperty.Create(nameof(Content), typeof(View), typeof(Expander), propertyChanged: (b, o, n) => ((Expander)b).Update());
        public static readonly BindableProperty ContentTemplateProperty = BindableProperty.Create(nameof(ContentTemplate), typeof(DataTemplate), typeof(Expander), propertyChanged: (b, o, n) => ((Expander)b).Update());
        /// <summary>
        /// Both easings are stored but never read, so the content appears and disappears at once,
        /// whereas the toolkit's Expander animates expanding and collapsing with them.
        /// </summary>
        public static readonly BindableProperty ExpandAnimationEasingProperty = BindableProperty.Create(nameof(ExpandAnimationEasing), typeof(Easing), typeof(Expander));
        public static readonly BindableProperty CollapseAnimationEasingProperty = BindableProperty.Create(nameof(CollapseAnimationEasing), typeof(Easing), typeof(Expander));

        private readonly TapGestureRecognizer headerTap = new TapGestureRecognizer();

        public Expander()
        {
            Spacing = 0;
            headerTap.Tapped += (s, e) => IsExpanded = !IsExpanded;
        }

        public bool IsExpanded { get => (bool)GetValue(IsExpandedProperty); set => SetValue(IsExpandedProperty, value); }
        public View Header { get => (View)GetValue(HeaderProperty); set => SetValue(HeaderProperty, value); }
        public View Content { get => (View)GetValue(ContentProperty); set => SetValue(ContentProperty, value); }
        public DataTemplate ContentTemplate { get => (DataTemplate)GetValue(ContentTemplateProperty); set => SetValue(ContentTemplateProperty, value); }
        public Easing ExpandAnimationEasing { get => (Easing)GetValue(ExpandAnimationEasingProperty); set => SetValue(ExpandAnimationEasingProperty, value); }
        public Easing CollapseAnimationEasing { get => (Easing)GetValue(CollapseAnimationEasingProperty); set => SetValue(CollapseAnimationEasingProperty, value); }

        private void SetHeader(View oldHeader, View header)
        {
            if (oldHeader != null)
            {
                oldHeader.GestureRecognizers.Remove(headerTap);
                Children.Remove(oldHeader);
            }
            if (header != null)
            {
                header.GestureRecognizers.Add(headerTap);
                Children.Insert(0, header);
            }
        }

        private void Update()
        {
            if (IsExpanded && Content == null && ContentTemplate != null)
            {
                Content = (View)ContentTemplate.CreateContent(); // comes back here through ContentProperty
                return;
            }
            var shown = IsExpanded ? Content : null;
            foreach (var child in Children.Where(c => c != Header && c != shown).ToList())
                Children.Remove(child);
            if (shown != null && !Children.Contains(shown))
                Children.Add(shown);
        }
    }
}
