/*
 * Supplies the option lists and filtered choices for editing one piece of equipment, narrowed by
 * its workpack when one is given. RecalculateSets rebuilds the inspection grades from the
 * workpack's plant type and limits the industry choices to the workpack's industry. Description
 * and protection lookups filter the shared ExMatrices tables by the equipment's category and
 * industry flags. Change events clear fields that depend on the one that changed.
 */
using Ixdetix.Core.Models;
using RenreRix.Data.Entities;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using MoreLinq;

namespace RenreRix.Data.ExCompliances
{
    public class EquipmentValueSetProvider : ValueSetProvider<Equipment>
    {
        private Workpack workpack;

        public EquipmentValueSetProvider(Equipment entity, Workpack workpack) 
            : base(entity)
        {
            // Must be assigned before RecalculateSets, which reads it; a null workpack is allowed
            // and falls back to defaults.
            this.workpack = workpack;
            RecalculateSets();
        }

        public override void RecalculateSets()
        {
            // Without a workpack the grade list is built as if the plant type were PlantType.Id.
            var plantType = workpack?.TypeOfPlant ?? PlantType.Id;
            GradeOfInspectionList = new ObservableCollection<GradeOfInspection>(plantType.CreateList());
            base.RecalculateSets();
            ExIndustryList = new ObservableCollection<ExIndustryType>();
            // A null workpack reaches the default branch and offers all four industries; Both
            // offers Gases, Dusts and Both but not Mines.
            switch (workpack?.ExIndustry)
            {
                case ExIndustryType.Mines: 
                    ExIndustryList.Add(ExIndustryType.Mines); break;
                case ExIndustryType.Gases:
                    ExIndustryList.Add(ExIndustryType.Gases); break;
                case ExIndustryType.Dusts:
                    ExIndustryList.Add(ExIndustryType.Dusts); break;
                case ExIndustryType.Both:
                    ExIndustryList.Add(ExIndustryType.Gases);
                    ExIndustryList.Add(ExIndustryType.Dusts);
                    ExIndustryList.Add(ExIndustryType.Both);break;
                default:
                    ExIndustryList.Add(ExIndustryType.Mines);
                    ExIndustryList.Add(ExIndustryType.Gases);
                    ExIndustryList.Add(ExIndustryType.Dusts);
                    ExIndustryList.Add(ExIndustryType.Both);break;
            }
        }

        public override IEnumerable<EquipmentDescription> GetEquipmentDescriptions()
        {
            // Union keeps first occurrences by instance, so OtherEquipmentDescription leads and
            // appears once even if it also matches; the rest must match the category exactly and
            // are sorted by their "Type - Note" text.
            return
                new[] {ExMatrices.OtherEquipmentDescription}
                    .Union(ExMatrices.EquipmentDescriptions.OrderBy(x => x.ToString()).Where(x => x.Category == Entity.EquipmentDescriptionCategory)).ToList();
        }

        public override IEnumerable<Protection> GetProtections()
        {
            var retVal = new List<Protection>();

            if ((Entity.EquipmentDescriptionCategory & EquipmentDescriptionCategory.NonElectrical) == EquipmentDescriptionCategory.NonElectrical)
            {
                retVal.AddRange(ExMatrices.Protections.Where(x => x.Area == ExMatrices.NonElectrical).ToList());
            }

            if ((Entity.ExIndustry & ExIndustryType.Gases) == ExIndustryType.Gases)
            {
                retVal.AddRange(ExMatrices.Protections.Where(x => x.Area == ExMatrices.Gas).ToList());
            }

            if ((Entity.ExIndustry & ExIndustryType.Dusts) == ExIndustryType.Dusts)
            {
                retVal.AddRange(ExMatrices.Protections.Where(x => x.Area == ExMatrices.Dust).ToList());
            }

            if ((Entity.ExIndustry & ExIndustryType.Mines) == ExIndustryType.Mines)
            {
                retVal.AddRange(ExMatrices.Protections.ToList());
            }

            if ((Entity.ExIndustry & ExIndustryType.Both) == ExIndustryType.Both)
            {
                retVal.AddRange(ExMatrices.Protections.ToList());
            }

            // Keeps the first Protection per ProtectionType, so rows added by earlier checks win;
            // with Gases set, Gas-area rows come first and the full table added for Mines only
            // adds types not yet present.
            retVal = retVal.DistinctBy(x => x.ProtectionType).ToList();
            return retVal;
        }

        protected override void Entity_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // A null argument matches this first branch only, so it clears the description and
            // nothing else.
            if (e == null || e.PropertyName == nameof(Entity.EquipmentDescriptionCategory))
            {
                // clear when category changing
                Entity.EquipmentDescription = null;
            }
            else
            if (e == null || e.PropertyName == nameof(Entity.ExCertificationScheme))
            {
                // clear when IECEx changing
                if (Entity.ExCertificationScheme == ExCertificationSchemes.IECEx)
                {
                    // Choosing IECEx fills in its own name as the authority; switching away clears
                    // the authority only if it still holds that name, so an authority typed for
                    // another scheme survives.
                    Entity.ExCertificationAuthority = ExCertificationSchemes.IECEx.ToString();
                }
                else
                if (Entity.ExCertificationScheme != ExCertificationSchemes.IECEx)
                    if (Entity.ExCertificationAuthority == ExCertificationSchemes.IECEx.ToString())
                        Entity.ExCertificationAuthority = string.Empty;
            }
            else
            if (e == null || e.PropertyName == nameof(Entity.ExIndustry))
            {
                Entity.ProtectionTechnique = null;
            }
        }
    }
}
