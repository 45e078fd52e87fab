// Stand-in for Lottie's AnimationView: a view holding the animation it is given and how it repeats.
using Xamarin.Forms;

namespace Lottie.Forms
{
    public enum AnimationSource
    {
        AssetOrBundle,
    }

    public enum RepeatMode
    {
        Restart = 1,
        Reverse = 2,
    }

    /// <summary>
    /// Only stores these values; Lottie's view also renders and plays the animation.
    /// </summary>
    public class AnimationView : View
    {
        public static readonly BindableProperty AnimationProperty = BindableProperty.Create(nameof(Animation), typeof(object), typeof(AnimationView));
        public static readonly BindableProperty AnimationSourceProperty = BindableProperty.Create(nameof(AnimationSource), typeof(AnimationSource), typeof(AnimationView), AnimationSource.AssetOrBundle);
        public static readonly BindableProperty RepeatModeProperty = BindableProperty.Create(nameof(RepeatMode), typeof(RepeatMode), typeof(AnimationView), RepeatMode.Restart);

        public object Animation { get => GetValue(AnimationProperty); set => SetValue(AnimationProperty, value); }
        public AnimationSource AnimationSource { get => (AnimationSource)GetValue(AnimationSourceProperty); set => SetValue(AnimationSourceProperty, value); }
        public RepeatMode RepeatMode { get => (RepeatMode)GetValue(RepeatModeProperty); set => SetValue(RepeatModeProperty, value); }
    }
}
