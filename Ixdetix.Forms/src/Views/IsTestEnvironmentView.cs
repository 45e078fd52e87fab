using Xamarin.Forms;

namespace Ixdetix.Forms.Views
{
    /// <summary>
    /// A "TEST" badge for builds that talk to the test backend.
    /// </summary>
    public class IsTestEnvironmentView : ContentView
    {
        public IsTestEnvironmentView()
        {
            Content = new Label
            {
                Text = "TEST",
                TextColor = Color.White,
                BackgroundColor = Color.Red,
                FontAttributes = FontAttributes.Bold,
                Padding = new Thickness(8, 2),
                HorizontalOptions = LayoutOptions.Center
            };
        }
    }
}
