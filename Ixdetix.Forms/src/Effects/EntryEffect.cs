/*
 * Declares four attached bindable properties for an entry's box and the static Get/Set pairs that
 * XAML and style setters use to read and write them on any BindableObject; the class only stores
 * values.
 */
using Xamarin.Forms;

namespace Ixdetix.Forms.Effects
{
    /// <summary>
    /// The look of an entry's native box (background, border, corners), set from styles; the platform draws it.
    /// </summary>
    public static class EntryEffect
    {
        /// <summary>
        /// Xamarin.Forms finds an attached property through this XxxProperty field and its
        /// GetXxx/SetXxx methods, so renaming one of them or the name passed to CreateAttached
        /// breaks the XAML and styles that set it.
        /// </summary>
        public static readonly BindableProperty BackgroundColorProperty = BindableProperty.CreateAttached("BackgroundColor", typeof(Color), typeof(EntryEffect), Color.Default);

        public static readonly BindableProperty BorderColorProperty = BindableProperty.CreateAttached("BorderColor", typeof(Color), typeof(EntryEffect), Color.Default);

        /// <summary>
        /// The default has to match the declared type, so it is 0d and not 0; an int default makes
        /// CreateAttached throw.
        /// </summary>
        public static readonly BindableProperty BorderWidthProperty = BindableProperty.CreateAttached("BorderWidth", typeof(double), typeof(EntryEffect), 0d);

        public static readonly BindableProperty CornerRadiusProperty = BindableProperty.CreateAttached("CornerRadius", typeof(double), typeof(EntryEffect), 0d);

        /// <summary>
        /// The getters cast the stored value, which is the Color.Default or 0d default until a
        /// style or setter assigns another.
        /// </summary>
        public static Color GetBackgroundColor(BindableObject view) => (Color)view.GetValue(BackgroundColorProperty);

        public static void SetBackgroundColor(BindableObject view, Color value) => view.SetValue(BackgroundColorProperty, value);

        public static Color GetBorderColor(BindableObject view) => (Color)view.GetValue(BorderColorProperty);

        public static void SetBorderColor(BindableObject view, Color value) => view.SetValue(BorderColorProperty, value);

        public static double GetBorderWidth(BindableObject view) => (double)view.GetValue(BorderWidthProperty);

        public static void SetBorderWidth(BindableObject view, double value) => view.SetValue(BorderWidthProperty, value);

        public static double GetCornerRadius(BindableObject view) => (double)view.GetValue(CornerRadiusProperty);

        public static void SetCornerRadius(BindableObject view, double value) => view.SetValue(CornerRadiusProperty, value);
    }
}
