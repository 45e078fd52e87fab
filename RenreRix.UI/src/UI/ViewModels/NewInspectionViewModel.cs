/*
 * Offers a choice of inspection type for the inspection and grade given in Prepare, then closes
 * and returns the choice. Choosing a type returns that type with the current grade, while back
 * returns Cancelled. One result class is used for both input and output, and the returned result
 * never carries the inspection.
 */
using Ixdetix.ViewModels;
using RenreRix.Data.Entities;
using RenreRix.Data.ExCompliances;
using RenreRix.UI.Extensions;
using MvvmCross.Commands;
using MvvmCross.Logging;
using MvvmCross.Navigation;
using System.Threading.Tasks;

namespace RenreRix.UI.ViewModels
{
    public class NewInspectionViewModelResult
    {
        public Inspection Inspection { get; set; }
        public GradeOfInspection Grade { get; set; }
        public InspectionType Result { get; set; }
    }

    public class NewInspectionViewModel : ViewModelBase<NewInspectionViewModelResult, NewInspectionViewModelResult>
    {
        private IMvxAsyncCommand<InspectionType> selectCommand;
        private GradeOfInspection grade;
        private Inspection inspection;

        public NewInspectionViewModel(IMvxLogProvider logProvider, IMvxNavigationService navigationService) 
            : base(logProvider, navigationService)
        {
        }

        public override string Name => nameof(NewInspectionViewModel);

        /// <summary>
        /// Created on first access and reused on every later access.
        /// </summary>
        public IMvxAsyncCommand<InspectionType> SelectCommand => selectCommand ?? (selectCommand = new MvxAsyncCommand<InspectionType>(ExecuteSelectCommandAsync));

        public GradeOfInspection Grade
        {
            get => grade;
            set => SetProperty(ref grade, value);
        }

        public Inspection Inspection
        {
            get => inspection;
            set => SetProperty(ref inspection, value);
        }

        public override void Prepare(NewInspectionViewModelResult parameter)
        {
            Inspection = parameter.Inspection;
            Grade = parameter.Grade;
        }

        protected override Task ExecuteBackPressedCommandAsync()
        {
            // Closing with Cancelled lets the caller tell a dismissal from a selection; Grade is
            // left at its default.
            return this.Close(this, new NewInspectionViewModelResult() { Result= InspectionType.Cancelled });
        }

        private Task ExecuteSelectCommandAsync(InspectionType arg)
        {
            return this.Close(this, new NewInspectionViewModelResult() { Result = arg, Grade = Grade });
        }
    }
}
