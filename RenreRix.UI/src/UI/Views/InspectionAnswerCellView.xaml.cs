/*
 * Shows the answer of one inspection question, fed either from a list row model or from the
 * current question of a guided run. Both model properties share one change callback, which points
 * the inner AnswerContainer's binding context at whichever model is set, preferring Model. The
 * remaining properties are plain bindable values with no callbacks.
 */
using System.Windows.Input;
using RenreRix.UI.UiModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RenreRix.UI.Views
{
    /// <summary>
    /// One inspection question with its answer: the result, and for a failed one the fault
    /// category, comment and suggestion. It shows Model (a row of a list) or CurrentQuestion (the
    /// guided inspection); Next and the ITR preview show when their commands are given.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class InspectionAnswerCellView : ContentView
    {
        /// <summary>
        /// Model wins over CurrentQuestion: while Model is set, changes to CurrentQuestion leave
        /// the container on Model.
        /// </summary>
        public static readonly BindableProperty ModelProperty = BindableProperty.Create(nameof(Model), typeof(AInspectionUiModel), typeof(InspectionAnswerCellView), propertyChanged: OnAnswerChanged);
        public static readonly BindableProperty CurrentQuestionProperty = BindableProperty.Create(nameof(CurrentQuestion), typeof(InspectionUiModel), typeof(InspectionAnswerCellView), propertyChanged: OnAnswerChanged);
        /// <summary>
        /// MergeId, the two commands and IsReadonly have no change callbacks; this class only
        /// stores them for bindings.
        /// </summary>
        public static readonly BindableProperty MergeIdProperty = BindableProperty.Create(nameof(MergeId), typeof(string), typeof(InspectionAnswerCellView));
        public static readonly BindableProperty NextCommandProperty = BindableProperty.Create(nameof(NextCommand), typeof(ICommand), typeof(InspectionAnswerCellView));
        public static readonly BindableProperty ItrPreviewCommandProperty = BindableProperty.Create(nameof(ItrPreviewCommand), typeof(ICommand), typeof(InspectionAnswerCellView));
        public static readonly BindableProperty IsReadonlyProperty = BindableProperty.Create(nameof(IsReadonly), typeof(bool), typeof(InspectionAnswerCellView));

        public InspectionAnswerCellView()
        {
            InitializeComponent();
        }

        public AInspectionUiModel Model
        {
            get => (AInspectionUiModel)GetValue(ModelProperty);
            set => SetValue(ModelProperty, value);
        }

        public InspectionUiModel CurrentQuestion
        {
            get => (InspectionUiModel)GetValue(CurrentQuestionProperty);
            set => SetValue(CurrentQuestionProperty, value);
        }

        public string MergeId
        {
            get => (string)GetValue(MergeIdProperty);
            set => SetValue(MergeIdProperty, value);
        }

        public ICommand NextCommand
        {
            get => (ICommand)GetValue(NextCommandProperty);
            set => SetValue(NextCommandProperty, value);
        }

        public ICommand ItrPreviewCommand
        {
            get => (ICommand)GetValue(ItrPreviewCommandProperty);
            set => SetValue(ItrPreviewCommandProperty, value);
        }

        public bool IsReadonly
        {
            get => (bool)GetValue(IsReadonlyProperty);
            set => SetValue(IsReadonlyProperty, value);
        }

        /// <summary>
        /// Runs after either model property changes and reads both current values instead of
        /// newValue, so the result does not depend on which one changed. Example: with Model null
        /// and CurrentQuestion set, the container shows the question; setting Model then switches
        /// it to Model, and clearing Model again falls back to CurrentQuestion.
        /// </summary>
        private static void OnAnswerChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var view = (InspectionAnswerCellView)bindable;
            // The cast to object gives the ?? operator one type across the two model classes.
            view.AnswerContainer.BindingContext = (object)view.Model ?? view.CurrentQuestion;
        }
    }
}
