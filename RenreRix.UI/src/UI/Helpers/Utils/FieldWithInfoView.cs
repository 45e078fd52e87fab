/*
 * Builds a two-column grid in which the content fills the star-width left column and the styled
 * info button sits in the auto-width right one. The button's command parameter is pushed from the
 * bindable property each time it changes.
 */
using Xamarin.Forms;

namespace RenreRix.UI.Helpers.Utils
{
    /// <summary>
    /// A field header with an info button beside it: the button runs the binding context's
    /// InfoImageCommand with CommandParameter, the key of the field's help text.
    /// </summary>
    [ContentProperty(nameof(Content))]
    public class FieldWithInfoView : Grid
    {
        /// <summary>
        /// The change callback copies the new value onto the button, so a value set in XAML or by
        /// binding reaches the button without a separate binding.
        /// </summary>
        public static readonly BindableProperty CommandParameterProperty = BindableProperty.Create(nameof(CommandParameter), typeof(string), typeof(FieldWithInfoView),
            propertyChanged: (b, o, n) => ((FieldWithInfoView)b).infoButton.CommandParameter = n);

        private readonly ImageButton infoButton = new ImageButton();
        private View content;

        public FieldWithInfoView()
        {
            ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            // A dynamic resource, so the style may come from a dictionary loaded later or be
            // replaced at run time.
            infoButton.SetDynamicResource(StyleProperty, "InfoButtonStyle");
            Children.Add(infoButton, 1, 0);
        }

        public string CommandParameter
        {
            get => (string)GetValue(CommandParameterProperty);
            set => SetValue(CommandParameterProperty, value);
        }

        public View Content
        {
            get => content;
            set
            {
                // The old view is removed first, so the left cell never holds two views; setting
                // null only empties it.
                if (content != null)
                {
                    Children.Remove(content);
                }
                content = value;
                if (content != null)
                {
                    Children.Add(content, 0, 0);
                }
            }
        }
    }
}
