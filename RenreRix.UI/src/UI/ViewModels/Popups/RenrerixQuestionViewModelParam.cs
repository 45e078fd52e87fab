using System.Collections.Generic;
using Ixdetix.Forms.UiModels;
using Ixdetix.ViewModels.Popups;

namespace RenreRix.UI.ViewModels.Popups
{
    /// <summary>
    /// A question with its own answer buttons and an optional cancel button.
    /// </summary>
    public class RenrerixQuestionViewModelParam : QuestionViewModelParam
    {
        public IEnumerable<DialogButtonUiModel> Buttons { get; set; }

        public DialogButtonUiModel CancelButton { get; set; }
    }
}
