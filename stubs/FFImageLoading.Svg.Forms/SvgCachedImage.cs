// Stand-in for FFImageLoading's SvgCachedImage: a plain view holding the SVG source it is given. Like the library,
// a "resource://Name" source is the embedded resource of that name in whichever loaded assembly holds it.
using System;
using System.Linq;
using Xamarin.Forms;

namespace FFImageLoading.Svg.Forms
{
    /// <summary>
    /// This stub has no renderer and draws nothing, unlike FFImageLoading's SvgCachedImage, which
    /// renders the SVG; Aspect and DownsampleToViewSize are only stored.
    /// </summary>
    public class SvgCachedImage : View
    {
        public static readonly BindableProperty SourceProperty = BindableProperty.Create(nameof(Source), typeof(ImageSource), typeof(SvgCachedImage));
        public static readonly BindableProperty AspectProperty = BindableProperty.Create(nameof(Aspect), typeof(Aspect), typeof(SvgCachedImage), Aspect.AspectFit);
        public static readonly BindableProperty DownsampleToViewSizeProperty = BindableProperty.Create(nameof(DownsampleToViewSize), typeof(bool), typeof(SvgCachedImage), false);

        [TypeConverter(typeof(SvgImageSourceConverter))]
        public ImageSource Source { get => (ImageSource)GetValue(SourceProperty); set => SetValue(SourceProperty, value); }
        public Aspect Aspect { get => (Aspect)GetValue(AspectProperty); set => SetValue(AspectProperty, value); }
        public bool DownsampleToViewSize { get => (bool)GetValue(DownsampleToViewSizeProperty); set => SetValue(DownsampleToViewSizeProperty, value); }
    }

    public class SvgImageSourceConverter : TypeConverter
    {
        private const string ResourceScheme = "resource://";

        public override object ConvertFromInvariantString(string value)
        {
            if (value == null || !value.StartsWith(ResourceScheme, StringComparison.OrdinalIgnoreCase))
                return new ImageSourceConverter().ConvertFromInvariantString(value);
            var name = value.Substring(ResourceScheme.Length);
            var assembly = AppDomain.CurrentDomain.GetAssemblies().FirstOrDefault(a => !a.IsDynamic && a.GetManifestResourceNames().Contains(name));
            return ImageSource.FromResource(name, assembly ?? typeof(SvgCachedImage).Assembly);
        }
    }
}
