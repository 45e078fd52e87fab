// Stand-in for SignaturePad.Forms' SignaturePadView: the pen is the host, which adds strokes with AddStroke;
// the image is the strokes drawn into a PNG, or null while the pad is blank.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace SignaturePad.Forms
{
    public enum SignatureImageFormat
    {
        Png,
    }

    public class SignaturePadView : ContentView
    {
        public static readonly BindableProperty StrokeColorProperty = BindableProperty.Create(nameof(StrokeColor), typeof(Color), typeof(SignaturePadView), Color.Black);
        public static readonly BindableProperty StrokeWidthProperty = BindableProperty.Create(nameof(StrokeWidth), typeof(float), typeof(SignaturePadView), 2f);

        private readonly List<Point[]> strokes = new List<Point[]>();

        public Color StrokeColor { get => (Color)GetValue(StrokeColorProperty); set => SetValue(StrokeColorProperty, value); }
        public float StrokeWidth { get => (float)GetValue(StrokeWidthProperty); set => SetValue(StrokeWidthProperty, value); }

        public IEnumerable<IEnumerable<Point>> Strokes => strokes;

        public bool IsBlank => strokes.Count == 0;

        public void AddStroke(IEnumerable<Point> points)
        {
            var stroke = points.ToArray();
            if (stroke.Length > 0)
                strokes.Add(stroke);
        }

        public void Clear() => strokes.Clear();

        /// <summary>The strokes, cropped to their bounds, as a PNG in the stroke colour over the background colour.</summary>
        public Task<Stream> GetImageStreamAsync(SignatureImageFormat format) =>
            Task.FromResult<Stream>(IsBlank ? null : new MemoryStream(PngImage.Draw(strokes, StrokeWidth, StrokeColor, BackgroundColor)));
    }
}
