using System.Globalization;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace Ixdetix.Forms
{
    public static class WebViewExtensions
    {
        /// <summary>
        /// Asks the page for its content height and sizes the web view to it.
        /// </summary>
        public static async Task<double> GetHeightOfWebViewAsync(this WebView webView)
        {
            var height = await webView.EvaluateJavaScriptAsync("document.body.scrollHeight");
            if (double.TryParse(height, NumberStyles.Float, CultureInfo.InvariantCulture, out var value))
            {
                webView.HeightRequest = value;
            }
            return webView.HeightRequest;
        }
    }
}
