/*
 * Colours the label by passing each new State through OverdueStateToColorConverter and setting the
 * returned Color as its background.
 */
using RenreRix.Data.Entities;
using RenreRix.UI.Converters;
using Xamarin.Forms;

namespace RenreRix.UI.Views
{
    /// <summary>
    /// A due date text on the colour of its due state.
    /// </summary>
    public class OverdueLabel : Label
    {
        /// <summary>
        /// This runs only when the value changes, so a label never set to a different state keeps
        /// its default background.
        /// </summary>
        public static readonly BindableProperty StateProperty = BindableProperty.Create(nameof(State), typeof(OverdueState), typeof(OverdueLabel),
            propertyChanged: (b, o, n) => ((OverdueLabel)b).BackgroundColor = (Color)new OverdueStateToColorConverter().Convert(n, typeof(Color), null, null));

        public OverdueState State
        {
            get => (OverdueState)GetValue(StateProperty);
            set => SetValue(StateProperty, value);
        }
    }
}
