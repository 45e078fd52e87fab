// Stand-in for Sharpnado.MaterialFrame: a plain Frame that holds the material theme properties the styles set.
using Xamarin.Forms;

namespace Sharpnado.MaterialFrame
{
    /// <summary>
    /// Draws as a plain Frame: unlike the library, the theme and blur properties change nothing.
    /// </summary>
    public class MaterialFrame : Frame
    {
        public enum Theme
        {
            Light,
            Dark,
            Acrylic,
            AcrylicBlur,
        }

        public enum BlurStyle
        {
            Light,
            ExtraLight,
            Dark,
        }

        public static readonly BindableProperty LightThemeBackgroundColorProperty = BindableProperty.Create(nameof(LightThemeBackgroundColor), typeof(Color), typeof(MaterialFrame), Color.White);
        public static readonly BindableProperty MaterialThemeProperty = BindableProperty.Create(nameof(MaterialTheme), typeof(Theme), typeof(MaterialFrame), Theme.Light);
        public static readonly BindableProperty MaterialBlurStyleProperty = BindableProperty.Create(nameof(MaterialBlurStyle), typeof(BlurStyle), typeof(MaterialFrame), BlurStyle.Light);

        public Color LightThemeBackgroundColor { get => (Color)GetValue(LightThemeBackgroundColorProperty); set => SetValue(LightThemeBackgroundColorProperty, value); }
        public Theme MaterialTheme { get => (Theme)GetValue(MaterialThemeProperty); set => SetValue(MaterialThemeProperty, value); }
        public BlurStyle MaterialBlurStyle { get => (BlurStyle)GetValue(MaterialBlurStyleProperty); set => SetValue(MaterialBlurStyleProperty, value); }
    }
}
