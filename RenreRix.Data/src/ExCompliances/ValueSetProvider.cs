/*
 * Serves as the shared base for providers that expose the option lists a form binds to while
 * editing one entity. Each list starts with values from the field initializers, and derived
 * constructors call RecalculateSets to replace lists through the protected setters. The
 * constructor subscribes the virtual Entity_PropertyChanged to the entity, so derived overrides
 * react to edits by resetting dependent fields or lists. PrefilterMappings narrows an enum's
 * display mapping to the groups selected by another entity property named in a FilterAttribute.
 */
using Ixdetix.Core.Models;
using RenreRix.Data.Entities;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using RenreRix.Data.Attributes;

namespace RenreRix.Data.ExCompliances
{
    public abstract class ValueSetProvider<TEntity> : NotifyPropertyChanged where TEntity : BaseEntity, new()
    {
        /// <summary>
        /// Field initializers run before the base constructor body and before any derived
        /// RecalculateSets, so these are the lists a subclass sees until it replaces them.
        /// </summary>
        private ObservableCollection<EquipmentDisplayedColumnType> equipmentDisplayColumnList = EnumExtensions.GetEnumValues<EquipmentDisplayedColumnType>(EquipmentDisplayedColumnType.MergeId).ToObservableCollection();
        private ObservableCollection<EquipmentFilterType> equipmentFilterList = EnumExtensions.GetEnumValues<EquipmentFilterType>(EquipmentFilterType.All).ToObservableCollection();
        private ObservableCollection<PlantType> plantTypeList = EnumExtensions.GetEnumValues<PlantType>(PlantType.Id).ToObservableCollection();
        private ObservableCollection<GradeOfInspection> gradeOfInspectionList = new ObservableCollection<GradeOfInspection>();
        /// <summary>
        /// A fixed list of four categories, not read from the enum.
        /// </summary>
        private ObservableCollection<EquipmentDescriptionCategory> equipmentDescriptionCategoryList = new ObservableCollection<EquipmentDescriptionCategory>
                {
                    EquipmentDescriptionCategory.Electrical,
                    EquipmentDescriptionCategory.Instrumentation,
                    EquipmentDescriptionCategory.Valves,
                    EquipmentDescriptionCategory.NonElectrical
                };
        private ObservableCollection<EquipmentDescriptionType> equipmentDescriptionList = EnumExtensions.GetEnumValues<EquipmentDescriptionType>(EquipmentDescriptionType.None).ToObservableCollection();
        private ObservableCollection<SafetyCategoryType> safetyCategoryList = EnumExtensions.GetEnumValues<SafetyCategoryType>(SafetyCategoryType.High).ToObservableCollection();
        private ObservableCollection<TemperatureClassOfArea> temperatureAreaList = EnumExtensions.GetEnumValues<TemperatureClassOfArea>(TemperatureClassOfArea.T1).ToObservableCollection();
        private ObservableCollection<TemperatureClass> temperatureClassList = EnumExtensions.GetEnumValues<TemperatureClass>(TemperatureClass.T1).ToObservableCollection();
        /// <summary>
        /// Default industry choices; EquipmentValueSetProvider replaces this list per workpack.
        /// </summary>
        private ObservableCollection<ExIndustryType> exIndustryList = new ObservableCollection<ExIndustryType>
        {
            ExIndustryType.Mines,   
            ExIndustryType.Gases,
            ExIndustryType.Dusts,   
            ExIndustryType.Both,   
        };
        private ObservableCollection<GasGroupAreaType> gasGroupAreaTypeList = EnumExtensions.GetEnumValues<GasGroupAreaType>(GasGroupAreaType.I).ToObservableCollection();
        private ObservableCollection<ZoneClassDivAreaType> zoneClassDivAreaList = EnumExtensions.GetEnumValues<ZoneClassDivAreaType>(ZoneClassDivAreaType.NonHazardous).ToObservableCollection();

        protected ValueSetProvider(TEntity entity)
        {
            // entity must be non-null, since the next line subscribes to its PropertyChanged
            // event.
            Entity = entity;
            // Entity_PropertyChanged is virtual, so this subscription made in the base constructor
            // dispatches to the derived override.
            Entity.PropertyChanged += Entity_PropertyChanged;
        }

        public virtual TEntity Entity { get; }
        public ObservableCollection<EquipmentDisplayedColumnType> EquipmentDisplayColumnList
        {
            get => equipmentDisplayColumnList;
            protected set => SetProperty(ref equipmentDisplayColumnList, value);
        }
        public ObservableCollection<EquipmentFilterType> EquipmentFilterList
        {
            get => equipmentFilterList;
            protected set => SetProperty(ref equipmentFilterList, value);
        }
        public ObservableCollection<PlantType> PlantTypeList
        {
            get => plantTypeList;
            protected set => SetProperty(ref plantTypeList, value);
        }
        public ObservableCollection<GradeOfInspection> GradeOfInspectionList
        {
            get => gradeOfInspectionList;
            protected set => SetProperty(ref gradeOfInspectionList, value);
        }
        public ObservableCollection<EquipmentDescriptionCategory> EquipmentDescriptionCategoryList
        {
            get => equipmentDescriptionCategoryList;
            protected set => SetProperty(ref equipmentDescriptionCategoryList, value);
        }
        public ObservableCollection<EquipmentDescriptionType> EquipmentDescriptionList 
        {
            get => equipmentDescriptionList;
            protected set => SetProperty(ref equipmentDescriptionList, value);
        }

        public ObservableCollection<SafetyCategoryType> SafetyCategoryList
        {
            get => safetyCategoryList;
            protected set => SetProperty(ref safetyCategoryList, value);
        }

        public ObservableCollection<TemperatureClassOfArea> TemperatureAreaList
        {
            get => temperatureAreaList;
            protected set => SetProperty(ref temperatureAreaList, value);
        }
        public ObservableCollection<TemperatureClass> TemperatureClassList 
        {
            get => temperatureClassList;
            protected set => SetProperty(ref temperatureClassList, value);
        }
        public ObservableCollection<ExIndustryType> ExIndustryList 
        {
            get => exIndustryList;
            protected set => SetProperty(ref exIndustryList, value);
        }
        public ObservableCollection<GasGroupAreaType> GasGroupAreaTypeList 
        {
            get => gasGroupAreaTypeList;
            protected set => SetProperty(ref gasGroupAreaTypeList, value);
        }
        public ObservableCollection<ZoneClassDivAreaType> ZoneClassDivAreaList
        {
            get => zoneClassDivAreaList;
            protected set => SetProperty(ref zoneClassDivAreaList, value);
        }
        /// <summary>
        /// Empty hook; overrides assign new collections through the protected setters and call it
        /// as part of their own recalculation.
        /// </summary>
        public virtual void RecalculateSets()
        {
        }

        public virtual IEnumerable<EquipmentDescription> GetEquipmentDescriptions()
        {
            // The default returns every description sorted by its "Type - Note" text, with no
            // category filter.
            return ExMatrices.EquipmentDescriptions.OrderBy(x => x.ToString()).ToList();
        }

        public virtual IEnumerable<Protection> GetProtections()
        {
            return ExMatrices.Protections;
        }

        /// <summary>
        /// Empty by default, so a provider that does not override it ignores entity edits.
        /// </summary>
        protected virtual void Entity_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
        }

        /// <summary>
        /// Gets mapping by selected grouped values
        /// <para/>
        /// By default, filters groups by entity property name specified inside filter attribute (GroupSelector)
        /// </summary>
        public Dictionary<TEnum, DisplayAttribute> PrefilterMappings<TEnum>(string key, Dictionary<TEnum, DisplayAttribute> mapping)
            where TEnum : Enum
        {
            List<string> filterGroups = null;
            // key must name a public property of the entity's runtime type, since GetProperty's
            // result is used without a null check; without a FilterAttribute the mapping is
            // returned unchanged.
            var attrib = Entity.GetType().GetProperty(key).GetCustomAttributes(typeof(FilterAttribute), true)?.FirstOrDefault() as FilterAttribute;

            var groupSelector = attrib?.GroupSelector;
            if (groupSelector != null)
            {
                // GroupSelector names another entity property whose current enum value picks the
                // groups; a null value leaves the mapping unchanged.
                var groupEnum = Entity.GetType().GetProperty(groupSelector).GetValue(Entity);
                var groupEnumType = groupEnum?.GetType();

                if (groupEnum != null)
                {
                    filterGroups = new List<string>();

                    // Collects the name of each defined member that is non-zero and shares a bit
                    // with the current value; with members A=1, B=2, C=4 and a current value A|C,
                    // the list becomes A and C.
                    foreach (var item in Enum.GetValues(groupEnumType))
                    {
                        Type intType = Enum.GetUnderlyingType(groupEnumType);
                        object groupEnumOrdinal = Convert.ChangeType(groupEnum, intType);
                        object itemOrdinal = Convert.ChangeType(item, intType);

                        // Only int and long underlying types are tested; for any other type no
                        // name is collected, so every entry with a group name is dropped.
                        if (itemOrdinal is int && (int)itemOrdinal != 0 && ((int)itemOrdinal & (int)groupEnumOrdinal) != 0 ||
                            itemOrdinal is long && (long)itemOrdinal != 0 && ((long)itemOrdinal & (long)groupEnumOrdinal) != 0)
                        {
                            filterGroups.Add(item.ToString());
                        }
                    }

                    // Group names come from the enum member's own display attribute via
                    // EnumExtensions, not from the dictionary value, and are split on commas
                    // without trimming.
                    mapping = mapping.Where(x =>
                    {
                        var groupName = EnumExtensions.GetDisplayAttribute(x.Key).GroupName?.Split(',');
                        // Entries without a group name stay in every filtered result.
                        if (groupName == null)
                            return true;

                        // An entry is kept when any of its group names was collected; in the A|C
                        // example, a GroupName of "B,C" is kept and "B" is dropped.
                        return groupName.Any(y => filterGroups.Contains(y));
                    }).ToDictionary(x => x.Key, x => x.Value);
                }
            }

            // Returns the same dictionary instance when no filtering happened, and a new one
            // otherwise.
            return mapping;
        }

        public virtual Dictionary<TEnum, DisplayAttribute> GetOrderedValueMapping<TEnum>(string key)
            where TEnum : Enum
        {
            // key is not used by this default, which returns the ordered mapping for the whole
            // enum.
            return EnumExtensions.GetOrderedValueMapping<TEnum>();
        }
    }
}
