/*
 * Holds one localized question text and whether the user accepted it, with change notifications
 * for both values.
 */
using MvvmCross.ViewModels;

namespace RenreRix.UI.UiModels
{
    public class PreWorkQuestionsUiModel : MvxViewModel
    {
        private bool accepted;
        private string localizedQuestion;

        public bool Accepted { get => accepted; set => SetProperty(ref accepted, value); }

        public string LocalizedQuestion { get => localizedQuestion; set => SetProperty(ref localizedQuestion, value); }
    }
}
