/*
 * Carries question text that QuestionViewModel shows without translating.
 */
namespace Ixdetix.ViewModels.Popups
{
    public class QuestionViewModelParam
    {
        public string LocalizedQuestion { get; set; }
    }
}
