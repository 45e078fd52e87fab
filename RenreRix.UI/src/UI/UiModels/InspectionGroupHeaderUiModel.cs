/*
 * Header row of an inspection list, carrying a title besides the inherited background colour.
 */
using RenreRix.Data.Entities;

namespace RenreRix.UI.UiModels
{
    public class InspectionGroupHeaderUiModel : AInspectionUiModel
    {
        public string Title { get; set; }
    }
}
