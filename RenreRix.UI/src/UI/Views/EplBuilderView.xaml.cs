/*
 * Edits a two-way bindable text string from button taps and restyles named child elements to match
 * it. Tapped tokens are toggled in or out of the text, "/" is always appended, and delete trims a
 * trailing "/" or a two-character token. Each change to Text runs the property-changed callback,
 * which calls Refresh, so edits made through a binding update the styles too.
 */
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RenreRix.UI.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EplBuilderView : StackLayout
    {
        public static readonly BindableProperty TextProperty = BindableProperty.Create(nameof(Text), typeof(string), typeof(EplBuilderView), defaultValue: null, defaultBindingMode: BindingMode.TwoWay, propertyChanged: (b, o, n) => {
            (b as EplBuilderView).Refresh();
        });

        public string Text
        {
            get => (string)GetValue(TextProperty);
            set => SetValue(TextProperty, value);
        }

        public EplBuilderView()
        {
            InitializeComponent();
        }

        void Del_Button_Clicked(object sender, EventArgs e)
        {
            if (this.Text?.Length > 0)
            {
                // Removes one character after a "/" or when only one is left, otherwise two, so
                // "Ma/" becomes "Ma" and "Ma/Ga" becomes "Ma/".
                if (this.Text.Substring(this.Text.Length - 1) == "/" || this.Text.Length == 1)
                {
                    this.Text = this.Text.Substring(0, this.Text.Length - 1);
                }
                else
                {
                    this.Text = this.Text.Substring(0, this.Text.Length - 2);
                }
            }
        }
        void Clear_Button_Clicked(object sender, EventArgs e)
        {
            if (Text?.Length > 0)
            {
                this.Text = string.Empty;
            }
        }

        void Button_Clicked(object sender, EventArgs e)
        {
            // Null text is turned into an empty string first so that the string calls below have a
            // value to work on.
            this.Text = this.Text ?? string.Empty;
            string buttonText = (sender as Button)?.Text;
            if (buttonText == "/")
            {
                this.Text += buttonText;
                return;
            }

            // This toggles the token: every occurrence is removed, then it is added back at the
            // end unless it was already last. With "Ma/Ga", tapping "Ga" gives "Ma/" and tapping
            // "Ma" gives "/GaMa".
            bool last = this.Text.EndsWith(buttonText);
            while (this.Text.Contains(buttonText))
            {
                this.Text = this.Text.Remove(this.Text.IndexOf(buttonText), buttonText.Length);
            }

            if (!last)
            {
                this.Text += buttonText;
            }
        }

        void Refresh()
        {
            string text = this.Text ?? string.Empty;

            // An element whose name occurs anywhere in the text gets a null Style, and the others
            // take Period's Style.
            Ma.Style = text.Contains("Ma") ? null : this.Period.Style;
            Ga.Style = text.Contains("Ga") ? null : this.Period.Style;
            Da.Style = text.Contains("Da") ? null : this.Period.Style;
            Mb.Style = text.Contains("Mb") ? null : this.Period.Style;
            Gb.Style = text.Contains("Gb") ? null : this.Period.Style;
            Db.Style = text.Contains("Db") ? null : this.Period.Style;
            Gc.Style = text.Contains("Gc") ? null : this.Period.Style;
            Dc.Style = text.Contains("Dc") ? null : this.Period.Style;
        }
    }
}
