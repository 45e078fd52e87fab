/*
 * Declares the bindable properties of an attachment gallery: the adapter that supplies the
 * attachments, and read-only and editing flags that both default to false. The CLR properties only
 * wrap GetValue and SetValue, so bindings and code read and write the same store.
 */
using RenreRix.UI.ViewModels;
using Xamarin.Forms;

namespace RenreRix.UI.Views
{
    /// <summary>
    /// A gallery of the attachments of an adapter.
    /// </summary>
    public class BaseAttachmentView : ContentView
    {
        /// <summary>
        /// Has no default value, so Adapter is null until it is bound or set.
        /// </summary>
        public static readonly BindableProperty AdapterProperty = BindableProperty.Create(nameof(Adapter), typeof(AttachmentAdapterViewModel), typeof(BaseAttachmentView));

        public static readonly BindableProperty IsReadonlyProperty = BindableProperty.Create(nameof(IsReadonly), typeof(bool), typeof(BaseAttachmentView), false);

        public static readonly BindableProperty IsEditingProperty = BindableProperty.Create(nameof(IsEditing), typeof(bool), typeof(BaseAttachmentView), false);

        public AttachmentAdapterViewModel Adapter
        {
            get => (AttachmentAdapterViewModel)GetValue(AdapterProperty);
            set => SetValue(AdapterProperty, value);
        }

        public bool IsReadonly
        {
            get => (bool)GetValue(IsReadonlyProperty);
            set => SetValue(IsReadonlyProperty, value);
        }

        public bool IsEditing
        {
            get => (bool)GetValue(IsEditingProperty);
            set => SetValue(IsEditingProperty, value);
        }
    }
}
