/*
 * ExtendedProject is a Project that also holds Ex hazardous-area settings in private fields behind
 * properties, and every setter passes its new value through the inherited SetProperty. Two
 * read-only strings are derived from the temperature data: TemperatureClassGasString from the
 * TemperatureClassOfArea value, and TemperatureClassDustString from the TemperatureClass text.
 * Each of those two setters also raises a change for its matching derived string, so anything
 * reading that string is told to read it again. No other setter here raises an extra change.
 */
using RenreRix.Data.Attributes;
using RenreRix.Data.ExCompliances;
using Newtonsoft.Json;
using System;
using System.ComponentModel.DataAnnotations.Schema;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace RenreRix.Data.Entities
{
    /// <summary>
    /// Project with Ex area details. Every field added here is excluded from DataContract,
    /// Newtonsoft, XML serialization and Entity Framework mapping, so none of it persists through
    /// those paths.
    /// </summary>
    public class ExtendedProject : Project, IExEntity
    {
        private ExCertificationSchemes exCertificationSchemes;

        /// <summary>
        /// These Ex fields start at their type defaults, so enum values are 0 and strings are null
        /// until something sets them, and no setter checks what it receives.
        /// </summary>
        private FacilityType typeOfFacility;
        private PlantType typeOfPlant;
        private ExIndustryType exIndustry;
        private GradeOfInspection grade;
        private ZoneClassDivAreaType area;
        private GasGroupAreaType gasGroupArea;
        /// <summary>
        /// The ambient temperature limits are kept as free text: nothing here parses them or checks
        /// that Min is below Max.
        /// </summary>
        private string ipRating;
        private string ambientTemperatureMin;
        private string ambientTemperatureMax;
        /// <summary>
        /// Set to the local date when the object is constructed, not when it is saved.
        /// </summary>
        private DateTime dueDate = DateTime.Today;
        /// <summary>
        /// Any int is accepted, including zero and negative counts; nothing in this class bounds
        /// it.
        /// </summary>
        private int numberOfEquipment;
        private ExSubIndustryType exSubIndustry;
        private string exSubIndustryOther;
        private string temperatureClass;
        private TemperatureClassOfArea temperatureClassOfArea;
        private string epl;

        /// <summary>
        /// With this constructor the base Project fields are also left at whatever Project itself
        /// sets, and every Ex enum starts at 0.
        /// </summary>
        public ExtendedProject()
        {
        }

        /// <summary>
        /// Copies only the base Project fields. All the Ex fields start at their defaults, and
        /// DueDate starts at today.
        /// </summary>
        public ExtendedProject(Project other) : base(other)
        {
        }

        [IgnoreDataMember]
        [JsonIgnore]
        [XmlIgnore]
        [NotMapped]
        public DateTime DueDate { get => dueDate; set => SetProperty(ref dueDate, value); }

        [IgnoreDataMember]
        [JsonIgnore]
        [XmlIgnore]
        [NotMapped]
        public ExCertificationSchemes ExCertificationScheme { get { return exCertificationSchemes; } set => SetProperty(ref exCertificationSchemes, value); }

        [IgnoreDataMember]
        [JsonIgnore]
        [XmlIgnore]
        [NotMapped]
        public FacilityType Facility { get => typeOfFacility; set => SetProperty(ref typeOfFacility, value); }

        [IgnoreDataMember]
        [JsonIgnore]
        [XmlIgnore]
        [NotMapped]
        public PlantType TypeOfPlant { get => typeOfPlant; set => SetProperty(ref typeOfPlant, value); }

        [IgnoreDataMember]
        [JsonIgnore]
        [XmlIgnore]
        [NotMapped]
        public ExIndustryType ExIndustry { get => exIndustry; set => SetProperty(ref exIndustry, value); }

        [IgnoreDataMember]
        [JsonIgnore]
        [XmlIgnore]
        [NotMapped]
        public GradeOfInspection GradeOfInspection { get => grade; set => SetProperty(ref grade, value); }

        [IgnoreDataMember]
        [JsonIgnore]
        [XmlIgnore]
        [NotMapped]
        public ZoneClassDivAreaType ZoneClassDivArea { get => area; set => SetProperty(ref area, value); }

        [IgnoreDataMember]
        [JsonIgnore]
        [XmlIgnore]
        [NotMapped]
        public GasGroupAreaType GasGroupArea { get => gasGroupArea; set => SetProperty(ref gasGroupArea, value); }

        [IgnoreDataMember]
        [JsonIgnore]
        [XmlIgnore]
        [NotMapped]
        public string IpRating { get => ipRating; set => SetProperty(ref ipRating, value); }

        [IgnoreDataMember]
        [JsonIgnore]
        [XmlIgnore]
        [NotMapped]
        public string AmbientTemperatureMin { get => ambientTemperatureMin; set => SetProperty(ref ambientTemperatureMin, value); }

        [IgnoreDataMember]
        [JsonIgnore]
        [XmlIgnore]
        [NotMapped]
        public string AmbientTemperatureMax { get => ambientTemperatureMax; set => SetProperty(ref ambientTemperatureMax, value); }

        [IgnoreDataMember]
        [JsonIgnore]
        [XmlIgnore]
        [NotMapped]
        public int NumberOfEquipment { get => numberOfEquipment; set => SetProperty(ref numberOfEquipment, value); }

        [IgnoreDataMember]
        [JsonIgnore]
        [XmlIgnore]
        [NotMapped]
        public ExSubIndustryType ExSubIndustry { get => exSubIndustry; set => SetProperty(ref exSubIndustry, value); }

        [IgnoreDataMember]
        [JsonIgnore]
        [XmlIgnore]
        [NotMapped]
        public string ExSubIndustryOther { get => exSubIndustryOther; set => SetProperty(ref exSubIndustryOther, value); }

        /// <summary>
        /// TemperatureClassDustString reads this value, so its change is raised after SetProperty,
        /// and it is raised on every set, even when the value is unchanged.
        /// </summary>
        [IgnoreDataMember]
        [JsonIgnore]
        [XmlIgnore]
        [NotMapped]
        public string TemperatureClass { get => temperatureClass; set { SetProperty(ref temperatureClass, value); RaisePropertyChanged(nameof(TemperatureClassDustString)); } }

        /// <summary>
        /// TemperatureClassGasString is derived from this value, so its change is raised as well,
        /// on every set, even when the value is unchanged.
        /// </summary>
        [IgnoreDataMember]
        [JsonIgnore]
        [XmlIgnore]
        [NotMapped]
        public TemperatureClassOfArea TemperatureClassOfArea { get => temperatureClassOfArea; set { SetProperty(ref temperatureClassOfArea, value); RaisePropertyChanged(nameof(TemperatureClassGasString)); } }

        /// <summary>
        /// A null result from GetTemperatureClassArea becomes an empty string, so this property
        /// never returns null.
        /// </summary>
        [IgnoreDataMember]
        [JsonIgnore]
        [XmlIgnore]
        [NotMapped]
        public string TemperatureClassGasString => TemperatureClassOfArea.GetTemperatureClassArea() ?? "";

        /// <summary>
        /// This returns the TemperatureClass text itself, with null turned into an empty string;
        /// for example, an unset TemperatureClass gives "".
        /// </summary>
        [IgnoreDataMember]
        [JsonIgnore]
        [XmlIgnore]
        [NotMapped]
        public string TemperatureClassDustString => TemperatureClass ?? "";

		/// <summary>
		/// Unlike the two temperature setters, a change here raises no notice for any other
		/// property.
		/// </summary>
		[IgnoreDataMember]
		[JsonIgnore]
		[XmlIgnore]
		[NotMapped]
		public string Epl { get => epl;
			set => SetProperty(ref epl, value);
		}
	}
}
