using Ixdetix.ViewModels;
using RenreRix.Data.Entities;

namespace RenreRix.UI.ViewModels
{
    /// <summary>
    /// Opens a workpack's details with the project it belongs to.
    /// </summary>
    public class WorkpackViewModelParam : EditorViewModelViewModelParam<Workpack>
    {
        public Project Project { get; set; }
    }
}
