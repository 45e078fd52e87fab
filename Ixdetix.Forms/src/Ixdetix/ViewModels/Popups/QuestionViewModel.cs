using System.Collections.Generic;
using System.Threading.Tasks;
using Ixdetix.Forms.UiModels;
using MvvmCross.Commands;
using MvvmCross.Logging;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;

namespace Ixdetix.ViewModels.Popups
{
    /// <summary>
    /// A question answered with one of its buttons (Yes and No unless a derived popup sets others);
    /// the chosen button is the result, and backing out gives null.
    /// </summary>
    public class QuestionViewModel : ViewModelBase, IMvxViewModel<QuestionViewModelParam, DialogButtonUiModel>
    {
        private IMvxAsyncCommand<DialogButtonUiModel> buttonCommand;

        public QuestionViewModel(IMvxLogProvider logProvider, IMvxNavigationService navigationService) : base(logProvider, navigationService)
        {
        }

        public TaskCompletionSource<object> CloseCompletionSource { get; set; }

        public string Question { get; protected set; }

        public IEnumerable<DialogButtonUiModel> Buttons { get; protected set; } = new[]
        {
            new DialogButtonUiModel { TranslateKey = "general_yes", Result = true },
            new DialogButtonUiModel { TranslateKey = "general_no", Result = false }
        };

        public IMvxAsyncCommand<DialogButtonUiModel> ButtonCommand => buttonCommand ??= new MvxAsyncCommand<DialogButtonUiModel>(button => Close(this, button));

        public virtual void Prepare(QuestionViewModelParam parameter) => Question = parameter.LocalizedQuestion;
    }
}
