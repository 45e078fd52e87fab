/*
 * A workpack row control whose bindable properties carry the row's data (State, Workpack) and two
 * command pairs, one for the tap and one for delete. Each property is a plain bindable value with
 * no change callback and no default beyond its type's, so the row stays inert until a parent binds
 * them.
 */
using System.Windows.Input;
using RenreRix.Data.Entities;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RenreRix.UI.Views
{
    /// <summary>
    /// One workpack row: its id, due date and due state; a tap runs Command, the bin DeleteCommand.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class WorkpackCellView : ContentView
    {
        public static readonly BindableProperty StateProperty = BindableProperty.Create(nameof(State), typeof(OverdueState), typeof(WorkpackCellView));
        public static readonly BindableProperty WorkpackProperty = BindableProperty.Create(nameof(Workpack), typeof(Workpack), typeof(WorkpackCellView));
        public static readonly BindableProperty CommandProperty = BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(WorkpackCellView));
        /// <summary>
        /// The parameters are typed object, so any value can be passed; nothing here checks it
        /// against its command.
        /// </summary>
        public static readonly BindableProperty CommandParameterProperty = BindableProperty.Create(nameof(CommandParameter), typeof(object), typeof(WorkpackCellView));
        public static readonly BindableProperty DeleteCommandProperty = BindableProperty.Create(nameof(DeleteCommand), typeof(ICommand), typeof(WorkpackCellView));
        public static readonly BindableProperty DeleteCommandParameterProperty = BindableProperty.Create(nameof(DeleteCommandParameter), typeof(object), typeof(WorkpackCellView));

        public WorkpackCellView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The getter unboxes, so State always returns a value; before any binding it is the
        /// OverdueState default.
        /// </summary>
        public OverdueState State { get => (OverdueState)GetValue(StateProperty); set => SetValue(StateProperty, value); }

        public Workpack Workpack { get => (Workpack)GetValue(WorkpackProperty); set => SetValue(WorkpackProperty, value); }

        /// <summary>
        /// Command and DeleteCommand may stay null; this class itself never invokes them.
        /// </summary>
        public ICommand Command { get => (ICommand)GetValue(CommandProperty); set => SetValue(CommandProperty, value); }

        public object CommandParameter { get => GetValue(CommandParameterProperty); set => SetValue(CommandParameterProperty, value); }

        public ICommand DeleteCommand { get => (ICommand)GetValue(DeleteCommandProperty); set => SetValue(DeleteCommandProperty, value); }

        public object DeleteCommandParameter { get => GetValue(DeleteCommandParameterProperty); set => SetValue(DeleteCommandParameterProperty, value); }
    }
}
