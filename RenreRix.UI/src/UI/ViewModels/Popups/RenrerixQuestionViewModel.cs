using Ixdetix.Forms.UiModels;
using Ixdetix.ViewModels.Popups;
using MvvmCross.Logging;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;

namespace RenreRix.UI.ViewModels.Popups
{
    /// <summary>
    /// A question answered with one of the buttons given; the chosen button is the result.
    /// </summary>
    public class RenrerixQuestionViewModel : QuestionViewModel, IMvxViewModel<RenrerixQuestionViewModelParam, DialogButtonUiModel>
    {
        public RenrerixQuestionViewModel(IMvxLogProvider logProvider, IMvxNavigationService navigationService) : base(logProvider, navigationService)
        {
        }

        public DialogButtonUiModel CancelButton { get; private set; }

        public void Prepare(RenrerixQuestionViewModelParam parameter)
        {
            base.Prepare(parameter);
            Buttons = parameter.Buttons;
            CancelButton = parameter.CancelButton;
        }
    }
}
