/*
 * Models a workpack under a parent, with its location, drawings, area hazard classification and
 * inspection settings, most of them tagged for a form through ITRField. Validation asks for a
 * MergeId, a chosen grade of inspection, industry and certification scheme, and a plant type other
 * than Unset. IsValid also rejects a workpack equal to the Default instance. Equality combines
 * MergeId with ParentId, so workpacks that share an ID under different parents are not equal.
 * Changing ExIndustry raises changes for the four area properties tied to it.
 */
using RenreRix.Data.Attributes;
using RenreRix.Data.ExCompliances;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace RenreRix.Data.Entities
{
    public class Workpack : BaseEntity, IExEntity, IVerifiable, IEquatable<Workpack>
    {
        /// <summary>
        /// This shared instance is built with the parameterless defaults, and IsValid compares
        /// against it. Because equality uses only MergeId and ParentId, any workpack with both set
        /// to null matches it.
        /// </summary>
        public static Workpack Default { get; } = new Workpack();

        private string parentId;
        private string mergeId;
        private string packageId;
        private string plant;
        private string area;
        private string module;
        private string hacDrawingNumber;
        private string gaDrawingNumber;
        private string system;
        private string subSystem;
        /// <summary>
        /// Starts as the local date when the instance is built, so Default holds the date on which
        /// it was created.
        /// </summary>
        private DateTime dueDate = DateTime.Today;
        private string folderInformation = "...";
        private FacilityType typeOfFacility;
        private PlantType typeOfPlant;
        private GradeOfInspection gradeOfInspection;
        private ZoneClassDivAreaType zoneClassDivArea;
        private GasGroupAreaType gasGroupArea;
        private TemperatureClassOfArea temperatureClassOfArea;
        private ExCertificationSchemes exCertificationScheme;
        private string ipRating;
        private string ambientTemperatureMin;
        private string ambientTemperatureMax;
        private string epl;
        private string supportingDocumentation;
        private ExIndustryType exIndustry;

        public string ParentId { get => parentId; set => SetProperty(ref parentId, value); }

        [ITRField("W", 1, "Field#22", true, "Workpack ID", ITRFieldType.TextBox)]
        public string MergeId { get => mergeId; set => SetProperty(ref mergeId, value); }

        [ITRField("P", 2, "Field#3.5", false, "Due Date", ITRFieldType.Date)]
        public DateTime DueDate { get { return dueDate; } set { SetProperty(ref dueDate, value); } }

        [ITRField("W", 3, "Field#23", false, "Package ID", ITRFieldType.PrepopulatedTextBox)]
        public string PackageId { get => packageId; set => SetProperty(ref packageId, value); }

        [ITRField("W", 4, "Field#24", false, "Plant", ITRFieldType.PrepopulatedTextBox)]
        public string Plant { get => plant; set => SetProperty(ref plant, value); }

        [ITRField("W", 5, "Field#25", false, "Area", ITRFieldType.PrepopulatedTextBox)]
        public string Area { get => area; set => SetProperty(ref area, value); }

        [ITRField("W", 6, "Field#26", false, "Module", ITRFieldType.PrepopulatedTextBox)]
        public string Module { get => module; set => SetProperty(ref module, value); }

        [ITRField("W", 7, "Field#27", false, "HAC Drawing Number", ITRFieldType.PrepopulatedTextBox)]
        public string HacDrawingNumber { get => hacDrawingNumber; set => SetProperty(ref hacDrawingNumber, value); }

        [ITRField("W", 8, "Field#28", false, "GA Drawing Number", ITRFieldType.PrepopulatedTextBox)]
        public string GaDrawingNumber { get => gaDrawingNumber; set => SetProperty(ref gaDrawingNumber, value); }

        [ITRField("W", 9, "Field#29", false, "System", ITRFieldType.TextBox)]
        public string System { get => system; set => SetProperty(ref system, value); }

        [ITRField("W", 10, "Field#30", false, "Sub-System", ITRFieldType.TextBox)]
        public string SubSystem { get => subSystem; set => SetProperty(ref subSystem, value); }

        // Filterings
        [ITRField("W", 11, "Field#31", false, "Type Of Facility", ITRFieldType.RadioButtons)]
        public FacilityType Facility { get => typeOfFacility; set => SetProperty(ref typeOfFacility, value); }

        // Filterings
        [ITRField("W", 12, "Field#31.1", false, "Type Of Facility (New / Existing)", ITRFieldType.RadioButtons), Filter(nameof(Facility))]
        public PlantType TypeOfPlant { get => typeOfPlant; set => SetProperty(ref typeOfPlant, value); }

        [ITRField("W", 14, "Field#32", false, "Grade of Inspection", ITRFieldType.Dropdown)]
        public GradeOfInspection GradeOfInspection { get => gradeOfInspection; set => SetProperty(ref gradeOfInspection, value); }

        // Filterings
        [ITRField("W", 17, "Field#35", false, "Zone / Class Div (AREA)", ITRFieldType.DropdownMultiple), Filter(nameof(ExCertificationScheme))]
        public ZoneClassDivAreaType ZoneClassDivArea { get => zoneClassDivArea; set => SetProperty(ref zoneClassDivArea, value); }

        // Filterings
        [ITRField("W", 18, "Field#36", false, "Gas Group (AREA)", ITRFieldType.DropdownMultiple), Filter(nameof(ExCertificationScheme))]
        public GasGroupAreaType GasGroupArea { get => gasGroupArea; set => SetProperty(ref gasGroupArea, value); }

        // Filterings
        [ITRField("W", 19, "Field#37", false, "Temp Class (AREA)", ITRFieldType.DropdownMultiple), Filter(nameof(ExCertificationScheme))]
        public TemperatureClassOfArea TemperatureClassOfArea { get => temperatureClassOfArea; set => SetProperty(ref temperatureClassOfArea, value); }

        /// <summary>
        /// Its zero value fails validation. ZoneClassDivArea, GasGroupArea and
        /// TemperatureClassOfArea name this property in their Filter attributes.
        /// </summary>
        [ITRField("W", 20, "Field#37b", false, "Ex Certification Scheme", ITRFieldType.RadioButtons)]
        public ExCertificationSchemes ExCertificationScheme { get => exCertificationScheme; set => SetProperty(ref exCertificationScheme, value); }

        [ITRField("W", 21, "Field#38", false, "IP Rating (AREA)", ITRFieldType.PrepopulatedTextBox)]
        public string IpRating { get => ipRating; set => SetProperty(ref ipRating, value); }

        [ITRField("W", 22, "Field#39.1", false, "Ambient Temperature Min", ITRFieldType.PrepopulatedTextBox)]
        public string AmbientTemperatureMin { get => ambientTemperatureMin; set => SetProperty(ref ambientTemperatureMin, value); }

        [ITRField("W", 23, "Field#39.2", false, "Ambient Temperature Max", ITRFieldType.PrepopulatedTextBox)]
        public string AmbientTemperatureMax { get => ambientTemperatureMax; set => SetProperty(ref ambientTemperatureMax, value); }

        [ITRField("W", 24, "Field#40", false, "EPL (Equipment Protection Level)", ITRFieldType.TextBox)]
        public string Epl { get => epl; set => SetProperty(ref epl, value); }

        [ITRField("W", 25, "Field#41", false, "Supporting documentation WP", ITRFieldType.PrepopulatedTextBox)]
        public string SupportingDocumentation { get => supportingDocumentation; set => SetProperty(ref supportingDocumentation, value); }

        // FORM W - Additional Fields
        [ITRField("W", 3, "W-??", false, "Mining, Gas or Dust Installation", ITRFieldType.Dropdown)]
        public ExIndustryType ExIndustry
        {
            get => exIndustry; set
            {
                // The new value is stored before the four dependent properties are raised, so
                // anything reading them during those events sees the new industry.
                SetProperty(ref exIndustry, value);
                RaisePropertyChanged(nameof(ZoneClassDivArea));
                RaisePropertyChanged(nameof(GasGroupArea));
                RaisePropertyChanged(nameof(TemperatureClassOfArea));
                RaisePropertyChanged(nameof(Epl));
            }
        }

        /// <summary>
        /// The field starts as a placeholder. The property is ignored by every serializer and is
        /// not mapped, so it is not kept across loads.
        /// </summary>
        [IgnoreDataMember]
        [JsonIgnore]
        [XmlIgnore]
        [NotMapped]
        public string FolderInformation { get => folderInformation; set => SetProperty(ref folderInformation, value); }

        /// <summary>
        /// Checks stop at the first failing rule, because MoveNext pulls only one key from the lazy
        /// iterator. Example: MergeId "WP1", with grade, industry, scheme and plant type all set,
        /// yields nothing. The Default check then compares "WP1" with null, so the result is true.
        /// </summary>
        [global::System.Text.Json.Serialization.JsonIgnore]
        [JsonIgnore]
        [NotMapped]
        public bool IsValid => GetValidationErrorsLocalizationKeys()?.GetEnumerator()?.MoveNext() != true && !Equals(Default);

        public IEnumerable<string> GetValidationErrorsLocalizationKeys()
        {
            if (string.IsNullOrWhiteSpace(MergeId))
            {
                yield return "entity_validation_error_compulsory_workpack_id";
            }

            // An enum field that was never assigned holds zero, so zero here and in the next two
            // checks means the value was never chosen.
            if (GradeOfInspection == 0)
            {
                yield return "entity_validation_error_compulsory_grade_of_inspection";
            }

            if (ExIndustry == 0)
            {
                yield return "entity_validation_error_compulsory_exindustry";
            }

            if (ExCertificationScheme == 0)
            {
                yield return "entity_validation_error_compulsory_certification_scheme";
            }

            // TypeOfPlant is tested against its named Unset value rather than zero, and its
            // message key speaks of facility. The Facility property itself is not validated.
            if (TypeOfPlant == PlantType.Unset)
            {
                yield return "entity_validation_error_compulsory_facility";
            }
        }

        public bool Equals(Workpack other)
        {
            // other must not be null, or the comparison throws.
            return MergeId == other.MergeId && ParentId == other.ParentId;
        }
    }
}
