/*
 * Builds, in code, a form for the safety barrier fields of an Equipment object: a headline, then
 * an info header and a row for each field. Each row holds a text entry bound to
 * "Entity.<property>" on this view and an image button. Setting Entity fills every entry, and
 * edits flow back because Entry text binds two-way by default. Styles and column layouts come from
 * the view's resources first, then from the application's.
 */
using RenreRix.Data.Entities;
using RenreRix.UI;
using RenreRix.UI.Helpers.Utils;
using RenreRix.UI.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace RenreRix.UI.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SafetyBarrierDetailsView : StackLayout
    {
        /// <summary>
        /// Bindable so a parent can bind the equipment; every entry's binding path starts from this
        /// property.
        /// </summary>
        public static readonly BindableProperty EntityProperty = BindableProperty.Create(nameof(Entity), typeof(Equipment), typeof(SafetyBarrierDetailsView));

        public SafetyBarrierDetailsView() { InitializeComponent(); }

        public Equipment Entity { get => (Equipment)GetValue(EntityProperty); set => SetValue(EntityProperty, value); }

        private void InitializeComponent()
        {
            var nameScope = NameScope.GetNameScope(this) ?? new NameScope();
            NameScope.SetNameScope(this, nameScope);
            nameScope.RegisterName("This", this);
            if (StyleId == null)
            {
                StyleId = "This";
            }

            Children.Add(new Label
            {
                Text = Translate("equipment_header_safety_barrier"),
                Style = GetResource<Style>("TextHeadline"),
                Margin = new Thickness(0d)
            });

            AddField("equipment_safety_barrier_make", "SafetyBarrierMake");
            AddField("equipment_safety_barrier_model", "SafetyBarrierModel");
            AddField("equipment_safety_barrier_type", "SafetyBarrierType");
            AddField("equipment_safety_barrier_ex_protection", "SafetyBarrierExProtection");
            AddField("equipment_safety_barrier_ex_cert", "SafetyBarrierExCert");
            AddField("equipment_safety_barrier_cabinet_number", "SafetyBarrierCabinetNumber");
            AddField("equipment_safety_barrier_loop_dwg", "SafetyBarrierLoopDwg");
            AddField("equipment_safety_barrier_is_calc_doc", "SafetyBarrierIsCalcDoc");
            AddField("equipment_safety_barrier_other", "SafetyBarrierOther");
        }

        private void AddField(string textKey, string propertyName)
        {
            var header = new FieldWithInfoView();
            // Info parameter is the text key with "info_" in front, e.g.
            // "info_equipment_safety_barrier_make".
            header.SetValue(FieldWithInfoView.CommandParameterProperty, "info_" + textKey);
            header.Content = new Label
            {
                Text = Translate(textKey),
                Style = GetResource<Style>("FieldHeaderLabelStyle")
            };
            Children.Add(header);

            var row = new Grid { ColumnDefinitions = GetResource<ColumnDefinitionCollection>("SelectExistingRows") };

            var entry = new Entry();
            Grid.SetColumn(entry, 0);
            // The source is this view rather than the inherited BindingContext, so
            // "Entity.SafetyBarrierMake" always resolves through the Entity property.
            entry.SetBinding(Entry.TextProperty, new Binding("Entity." + propertyName, source: this));
            entry.TabIndex = 2;
            entry.Style = GetResource<Style>("FormFieldLightEntryStyle");
            row.Children.Add(entry);

            var button = new ImageButton();
            Grid.SetColumn(button, 1);
            button.Style = GetResource<Style>("SelectExistingButtonStyle");
            // The property name identifies which field's button was pressed.
            button.CommandParameter = propertyName;
            row.Children.Add(button);

            Children.Add(row);
        }

        private static string Translate(string key)
        {
            var extension = new Ixdetix.Forms.TranslateExtension { Text = key };
            // Called directly with no service provider, outside XAML parsing.
            return extension.ProvideValue(null);
        }

        private T GetResource<T>(string key)
        {
            // The view's own resources override application-wide entries with the same key.
            if (Resources != null && Resources.TryGetValue(key, out var value))
            {
                // A value of another type throws InvalidCastException here.
                return (T)value;
            }

            if (Application.Current?.Resources != null && Application.Current.Resources.TryGetValue(key, out value))
            {
                return (T)value;
            }

            // A key found in neither place yields null for styles and collections, so the control
            // keeps its default look.
            return default(T);
        }
    }
}
