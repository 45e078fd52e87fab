/*
 * Carries the project, workpack and equipment context, alongside the inherited editor data, when
 * an inspection screen is opened.
 */
using Ixdetix.ViewModels;
using RenreRix.Data.Entities;
using MvvmCross.ViewModels;

namespace RenreRix.UI.ViewModels
{
    public class InspectionViewModelParam : EditorViewModelViewModelParam<Inspection>
    {
        public Equipment Equipment { get; set; }
        public Workpack Workpack { get; set; }
        public Project Project { get; set; }
    }
}
