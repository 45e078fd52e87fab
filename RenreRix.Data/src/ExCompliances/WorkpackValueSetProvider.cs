/*
 * Supplies the plant-type and grade lists for editing a workpack and keeps them in step with its
 * facility and plant type. A facility change rebuilds the plant-type list and resets the plant
 * type to Unset. A plant-type change rebuilds the grade list and selects its first grade.
 */
using Ixdetix.Core.Models;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using RenreRix.Data.Entities;

namespace RenreRix.Data.ExCompliances
{
    public class WorkpackValueSetProvider : ValueSetProvider<Workpack>
    {
        public WorkpackValueSetProvider(Workpack entity) 
            : base(entity)
        {
            RecalculateSets();
        }

        public override void RecalculateSets()
        {
            GradeOfInspectionList = new ObservableCollection<GradeOfInspection>(Entity.TypeOfPlant.CreateList());
            PlantTypeList = new ObservableCollection<PlantType>(Entity.Facility.CreateList());
            base.RecalculateSets();
        }

        protected override void Entity_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e == null || e.PropertyName == nameof(Entity.Facility))
            {
                PlantTypeList = new ObservableCollection<PlantType>(Entity.Facility.CreateList());
                Entity.TypeOfPlant = PlantType.Unset;
            }
            else
            if (e == null || e.PropertyName == nameof(Entity.TypeOfPlant))
            {
                GradeOfInspectionList = new ObservableCollection<GradeOfInspection>(Entity.TypeOfPlant.CreateList());
                // First throws if the rebuilt grade list is empty, so any plant type set here must
                // yield at least one grade.
                Entity.GradeOfInspection = GradeOfInspectionList.First();
            }
        }
    }
}
