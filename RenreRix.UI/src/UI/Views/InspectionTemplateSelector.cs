/*
 * Picks each inspection list row's template from the item's runtime type, so one list can mix
 * group headers and questions.
 */
using RenreRix.UI.UiModels;
using Xamarin.Forms;

namespace RenreRix.UI.Views
{
    /// <summary>
    /// Group header rows take HeaderTemplate, question rows QuestionTemplate.
    /// </summary>
    public class InspectionTemplateSelector : DataTemplateSelector
    {
        public DataTemplate HeaderTemplate { get; set; }

        public DataTemplate QuestionTemplate { get; set; }

        /// <summary>
        /// Null and any type other than a group header fall to QuestionTemplate.
        /// </summary>
        protected override DataTemplate OnSelectTemplate(object item, BindableObject container) => item is InspectionGroupHeaderUiModel ? HeaderTemplate : QuestionTemplate;
    }
}
