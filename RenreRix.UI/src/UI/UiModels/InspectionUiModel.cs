/*
 * Row model for one inspection question and its answer, linked back to the inspection view model
 * that owns the list, with an optional settable Inspection.
 */
using RenreRix.Data.Entities;
using RenreRix.UI.ViewModels;
using System;

namespace RenreRix.UI.UiModels
{
    public class InspectionUiModel : AInspectionUiModel
    {
        /// <summary>
        /// The constructor always replaces this default answer, because a null answer argument
        /// throws before the assignment is reached.
        /// </summary>
        public InspectionAnswer InspectionAnswer { get; } = new InspectionAnswer();

        public InspectionUiModel(InspectionAnswer inspectionAnswer, InspectionQuestion inspectionQuestion, AInspectionViewModelBase inspectionViewModel)
        {
            if (inspectionAnswer == null)
                throw new ArgumentNullException("inspectiponanswer can not be null");

            InspectionQuestion = inspectionQuestion;
            InspectionsViewModel = inspectionViewModel;
            InspectionAnswer = inspectionAnswer;
        }

        public InspectionQuestion InspectionQuestion { get; }
        public Inspection Inspection { get; set; }

        public AInspectionViewModelBase InspectionsViewModel { get; }
    }
}
