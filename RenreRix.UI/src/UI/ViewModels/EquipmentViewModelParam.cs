using Ixdetix.ViewModels;
using RenreRix.Data.Entities;

namespace RenreRix.UI.ViewModels
{
    /// <summary>
    /// Carries the project, workpack and parent equipment (null at workpack level) to an equipment
    /// list or to an equipment's details.
    /// </summary>
    public class EquipmentViewModelParam : EditorViewModelViewModelParam<Equipment>
    {
        public Project Project { get; set; }
        public Workpack Workpack { get; set; }
        public Equipment ParentEquipment { get; set; }
    }
}
