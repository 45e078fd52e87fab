/*
 * Models one piece of inspected equipment as a bindable entity. Its fields sit behind properties
 * whose setters call SetProperty and then raise change notifications for the computed properties
 * that read them. ITRField attributes tag the form-facing properties. EquipmentGroup,
 * EquipmentCategory, ExMarking and IsValid are computed on every read and are kept out of both
 * JSON serializers and database mapping. EquipmentDescription and ProtectionTechnique store
 * several selections as '#'-joined text, which GetDescriptions and GetProtectionTypes turn lazily
 * into enum values. IsValid takes only the first key from GetValidationErrorsLocalizationKeys and
 * compares the item with the shared Default, while warnings need a Workpack and are fetched
 * separately.
 */
using RenreRix.Data.Attributes;
using RenreRix.Data.ExCompliances;
using System.Text.Json;
using Newtonsoft.Json;
using System.ComponentModel.DataAnnotations;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using ClosedXML.Excel;
using System.Collections.Generic;
using System;
using System.Text.Json.Serialization;

namespace RenreRix.Data.Entities
{
    /// <summary>
    /// Equality is by ParentId and MergeId only, so two items with different field values but the
    /// same parent and MergeId compare equal.
    /// </summary>
    public class Equipment : BaseEntity, ILocationEntity, IVerifiable, IEquatable<Equipment>
    {
        /// <summary>
        /// Backing storage for the properties below. Code inside the class that writes a field
        /// directly skips SetProperty and every extra RaisePropertyChanged in that property's
        /// setter, so bound views would not hear about the change.
        /// </summary>
        private string parentId;
        private string mergeId;
        private double lat;
        private double lon;
        private GradeOfInspection gradeOfInspection;
        private ExIndustryType exIndustry;
        private EquipmentDescriptionCategory equipmentDescriptionCategory;
        private string equipmentDescription;
        private string equipmentDescriptionOther;
        private string motorPower;
        private string motorVoltage;
        private string motorCurrent;
        private string motorSpeed;
        private string motorOverload;
        private string motorRw;
        private string motorWb;
        private string motorBr;
        private string motorRe;
        private string motorWe;
        private string motorBe;
        private string safetyBarrierMake;
        private string safetyBarrierModel;
        private string safetyBarrierType;
        private string safetyBarrierExProtection;
        private string safetyBarrierExCert;
        private string safetyBarrierCabinetNumber;
        private string safetyBarrierLoopDwg;
        private string safetyBarrierIsCalcDoc;
        private string safetyBarrierOther;
        private ExCertificationSchemes exCertificationScheme;
        private string exCertificateNo;
        private string manufacturer;
        private string modelType;
        private SafetyCategoryType safetyCategory;
        private bool isAssembly;
        private bool hasAssociatedApparatus;
        private string associatedApparatus;
        private GasGroupAreaType equipmentGasGroup;
        private TemperatureClass equipmentTemperatureRating;
        private string epl;
        private string ipRatings;
        private string supportingDocumentation;
        private AccessType access;
        private string exCertificationAuthority;
        private BoolType xConditionsOfUse;
        private BoolType uExComponent;
        private string serialBatchNo;
        private string yearOfManufacture;
        private string protectionTechnique;
        private string temperatureClass;
        private string ambientTemperatureMin;
        private string ambientTemperatureMax;
        private string accessOther;
        private string barcodeOrRfid;
        /// <summary>
        /// These two fields back display-only properties that are excluded from serialization and
        /// mapping, so a loaded instance starts with their default values.
        /// </summary>
        private InspectionResult result;
        private bool hasFailedSubEquipment;

        /// <summary>
        /// Setters that feed validation or the marking raise change notifications for IsValid or
        /// ExMarking as well, because those are computed and have no setter of their own.
        /// </summary>
        public string ParentId
        {
            get => parentId;
            set
            {
                // The value is stored before IsValid is notified, so a listener that re-reads
                // IsValid sees the new ParentId. ParentId matters to IsValid only through
                // Equals(Default), not through any validation rule.
                SetProperty(ref parentId, value);
                RaisePropertyChanged(() => IsValid);
            }
        }

        /// <summary>
        /// Required: an empty or whitespace MergeId yields the compulsory equipment id error.
        /// </summary>
        [ITRField("E", 1, "E-02", true, "Equipment ID / Functional Location", ITRFieldType.TextBox)]
        public string MergeId
        {
            get => mergeId;
            set
            {
                // MergeId reaches IsValid by two routes: the first validation rule, and the
                // Equals(Default) comparison, which uses the raw string.
                SetProperty(ref mergeId, value);
                RaisePropertyChanged(() => IsValid);
            }
        }

        /// <summary>
        /// Neither coordinate has an ITRField attribute or an extra notification, because nothing
        /// computed in this class reads them.
        /// </summary>
        public double Lat { get => lat; set => SetProperty(ref lat, value); }
        public double Lon { get => lon; set => SetProperty(ref lon, value); }

        [ITRField("E", 2, "E-04", false, "Grade of Inspection", ITRFieldType.Dropdown)]
        public GradeOfInspection GradeOfInspection
        {
            get => gradeOfInspection;
            set
            {
                // A fresh instance holds the enum's zero value here, and validation reports that
                // as the compulsory grade error. That is why this setter notifies IsValid.
                SetProperty(ref gradeOfInspection, value);
                RaisePropertyChanged(() => IsValid);
            }
        }

        /// <summary>
        /// IsValid checks this value and EquipmentGroup, EquipmentCategory and ExMarking are
        /// derived from it, so all four are notified when it changes.
        /// </summary>
        [ITRField("E", 3, "E-05", false, "Mining, Gas or Dust Installation", ITRFieldType.Dropdown)]
        public ExIndustryType ExIndustry
        {
            get => exIndustry;
            set
            {
                // The new value is stored first, so each of the four notified properties is
                // recomputed from it when a listener reads it.
                SetProperty(ref exIndustry, value);
                RaisePropertyChanged(() => IsValid);
                RaisePropertyChanged(() => EquipmentCategory);
                RaisePropertyChanged(() => EquipmentGroup);
                RaisePropertyChanged(() => ExMarking);
            }
        }

        [ITRField("E", 4, "E-06", false, "Equipment Description Pre-filter", ITRFieldType.Dropdown)]
        public EquipmentDescriptionCategory EquipmentDescriptionCategory
        {
            get => equipmentDescriptionCategory;
            // Like GradeOfInspection, the zero value counts as not chosen and yields a compulsory
            // error, so only IsValid is notified.
            set { SetProperty(ref equipmentDescriptionCategory, value); RaisePropertyChanged(() => IsValid); }
        }

        [ITRField("E", 5, "E-07", false, "Equipment Description", ITRFieldType.DropdownMultiple)]
        public string EquipmentDescription
        {
            get => equipmentDescription;
            // No extra notification is raised here, because validation checks
            // EquipmentDescriptionCategory rather than this text. The '#'- and '.'-separated
            // format is only enforced when GetDescriptions is enumerated.
            set => SetProperty(ref equipmentDescription, value);
        }

        [ITRField("E", 42, "E-42", false, "Equipment Description Other", ITRFieldType.TextBox)]
        public string EquipmentDescriptionOther
        {
            get => equipmentDescriptionOther;
            set => SetProperty(ref equipmentDescriptionOther, value);
        }

        [ITRField("E", 6, "E-M-01", false, "Power", ITRFieldType.TextBox)]
        public string MotorPower { get => motorPower; set => SetProperty(ref motorPower, value); }

        [ITRField("E", 7, "E-M-02", false, "Voltage", ITRFieldType.TextBox)]
        public string MotorVoltage { get => motorVoltage; set => SetProperty(ref motorVoltage, value); }

        [ITRField("E", 8, "E-M-03", false, "Current", ITRFieldType.TextBox)]
        public string MotorCurrent { get => motorCurrent; set => SetProperty(ref motorCurrent, value); }

        [ITRField("E", 9, "E-M-04", false, "Speed", ITRFieldType.TextBox)]
        public string MotorSpeed { get => motorSpeed; set => SetProperty(ref motorSpeed, value); }

        [ITRField("E", 10, "E-M-05", false, "Overload", ITRFieldType.TextBox)]
        public string MotorOverload { get => motorOverload; set => SetProperty(ref motorOverload, value); }

        [ITRField("E", 11, "E-M-06", false, "R - W", ITRFieldType.TextBox)]
        public string MotorRw { get => motorRw; set => SetProperty(ref motorRw, value); }

        [ITRField("E", 12, "E-M-07", false, "W - B", ITRFieldType.TextBox)]
        public string MotorWb { get => motorWb; set => SetProperty(ref motorWb, value); }

        [ITRField("E", 13, "E-M-08", false, "B - R", ITRFieldType.TextBox)]
        public string MotorBr { get => motorBr; set => SetProperty(ref motorBr, value); }

        [ITRField("E", 14, "E-M-09", false, "R - E", ITRFieldType.TextBox)]
        public string MotorRe { get => motorRe; set => SetProperty(ref motorRe, value); }

        [ITRField("E", 15, "E-M-10", false, "W - E", ITRFieldType.TextBox)]
        public string MotorWe { get => motorWe; set => SetProperty(ref motorWe, value); }

        [ITRField("E", 16, "E-M-11", false, "B - E", ITRFieldType.TextBox)]
        public string MotorBe { get => motorBe; set => SetProperty(ref motorBe, value); }

        [ITRField("E", 17, "E-SB-01", false, "Make", ITRFieldType.PrepopulatedTextBox)]
        public string SafetyBarrierMake { get => safetyBarrierMake; set => SetProperty(ref safetyBarrierMake, value); }

        [ITRField("E", 18, "E-SB-02", false, "Model", ITRFieldType.PrepopulatedTextBox)]
        public string SafetyBarrierModel { get => safetyBarrierModel; set => SetProperty(ref safetyBarrierModel, value); }

        [ITRField("E", 19, "E-SB-03", false, "TypE", ITRFieldType.PrepopulatedTextBox)]
        public string SafetyBarrierType { get => safetyBarrierType; set => SetProperty(ref safetyBarrierType, value); }

        [ITRField("E", 20, "E-SB-04", false, "Ex protection", ITRFieldType.PrepopulatedTextBox)]
        public string SafetyBarrierExProtection { get => safetyBarrierExProtection; set => SetProperty(ref safetyBarrierExProtection, value); }

        [ITRField("E", 21, "E-SB-05", false, "Ex Cert", ITRFieldType.PrepopulatedTextBox)]
        public string SafetyBarrierExCert { get => safetyBarrierExCert; set => SetProperty(ref safetyBarrierExCert, value); }

        [ITRField("E", 22, "E-SB-06", false, "Cabinet number", ITRFieldType.PrepopulatedTextBox)]
        public string SafetyBarrierCabinetNumber { get => safetyBarrierCabinetNumber; set => SetProperty(ref safetyBarrierCabinetNumber, value); }

        [ITRField("E", 23, "E-SB-07", false, "Loop Dwg", ITRFieldType.PrepopulatedTextBox)]
        public string SafetyBarrierLoopDwg { get => safetyBarrierLoopDwg; set => SetProperty(ref safetyBarrierLoopDwg, value); }

        [ITRField("E", 24, "E-SB-08", false, "IS Calc Doc", ITRFieldType.PrepopulatedTextBox)]
        public string SafetyBarrierIsCalcDoc { get => safetyBarrierIsCalcDoc; set => SetProperty(ref safetyBarrierIsCalcDoc, value); }

        [ITRField("E", 25, "E-SB-09", false, "Other", ITRFieldType.PrepopulatedTextBox)]
        public string SafetyBarrierOther { get => safetyBarrierOther; set => SetProperty(ref safetyBarrierOther, value); }

        [ITRField("E", 26, "E-08", false, "Ex Certification Scheme", ITRFieldType.RadioButtons)]
        public ExCertificationSchemes ExCertificationScheme
        {
            get => exCertificationScheme;
            // This setter raises nothing extra, even though two properties below name this one in
            // their Filter attribute.
            set => SetProperty(ref exCertificationScheme, value);
        }

        [ITRField("E", 27, "E-09", false, "Ex Certification Authority ", ITRFieldType.TextBox)]
        public string ExCertificationAuthority { get => exCertificationAuthority; set => SetProperty(ref exCertificationAuthority, value); }

        [ITRField("E", 28, "E-10", false, "Ex Certificate No.", ITRFieldType.PrepopulatedTextBox)]
        public string ExCertificateNo { get => exCertificateNo; set => SetProperty(ref exCertificateNo, value); }

        [ITRField("E", 29, "E-11", false, "\"X\" Conditions of Use", ITRFieldType.RadioButtons)]
        public BoolType XConditionsOfUse { get => xConditionsOfUse; set => SetProperty(ref xConditionsOfUse, value); }

        [ITRField("E", 30, "E-12", false, "\"U\" Ex Component", ITRFieldType.RadioButtons)]
        public BoolType UExComponent { get => uExComponent; set => SetProperty(ref uExComponent, value); }

        [ITRField("E", 31, "E-13", false, "Equipment Group (ATEX Only)", ITRFieldType.RadioButtons)]
        [System.Text.Json.Serialization.JsonIgnore]
        [Newtonsoft.Json.JsonIgnore]
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public EquipmentGroup EquipmentGroup => ExIndustry.ToEquipmentGroup();

        [ITRField("E", 32, "E-14", false, "Category (ATEX Only)", ITRFieldType.Dropdown)]
        public SafetyCategoryType SafetyCategory
        {
            get => safetyCategory;
            set
            {
                // This notifies ExMarking but not IsValid, because none of the validation rules
                // read the category.
                SetProperty(ref safetyCategory, value);
                RaisePropertyChanged(() => ExMarking);
            }
        }

        [ITRField("E", 33, "E-15", false, "Type (ATEX Only)", ITRFieldType.RadioButtons)]
        [System.Text.Json.Serialization.JsonIgnore]
        [Newtonsoft.Json.JsonIgnore]
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public EquipmentCategory EquipmentCategory => ExIndustry.ToEquipmentCategory();

        [ITRField("E", 34, "E-17", false, "Manufacturer", ITRFieldType.PrepopulatedTextBox)]
        public string Manufacturer { get => manufacturer; set => SetProperty(ref manufacturer, value); }

        [ITRField("E", 35, "E-18", false, "Model / Type", ITRFieldType.PrepopulatedTextBox)]
        public string ModelType { get => modelType; set => SetProperty(ref modelType, value); }

        [ITRField("E", 36, "E-19", false, "Serial / Batch No.", ITRFieldType.TextBox)]
        public string SerialBatchNo { get => serialBatchNo; set => SetProperty(ref serialBatchNo, value); }
        

        [ITRField("E", 37, "E-20", false, "Year of Manufacturer", ITRFieldType.Date)]
        public string YearOfManufacture { get => yearOfManufacture; set { SetProperty(ref yearOfManufacture, value); RaisePropertyChanged(() => IsValid); } }

        [ITRField("E", 39, "E-23", false, "IEC 60079-46: Equipment Assmebly", ITRFieldType.Checkbox)]
        public bool IsAssembly { get => isAssembly; set => SetProperty(ref isAssembly, value); }

        /// <summary>
        /// Holds several selections joined by '#'; each part must contain a '.' followed by a
        /// ProtectionType member name, which GetProtectionTypes relies on.
        /// </summary>
        [ITRField("E", 40, "E-25", false, "Equipment Protection Technique", ITRFieldType.DropdownMultiple)]
        public string ProtectionTechnique
        {
            get => protectionTechnique;
            set
            {
                // Validation uses IsNullOrEmpty, so a value of " " passes and IsValid can be true.
                // GetProtectionTypes would then throw when enumerated, because that part has no
                // '.'.
                SetProperty(ref protectionTechnique, value);
                RaisePropertyChanged(() => IsValid);
                RaisePropertyChanged(() => ExMarking);
            }
        }

        [ITRField("E", 41, "E-24", false, "Associated Apparatus [Ex     ] -- IEC 60079-0 Sec 29 Markings", ITRFieldType.Checkbox)]
        public bool HasAssociatedApparatus { get => hasAssociatedApparatus; set => SetProperty(ref hasAssociatedApparatus, value); }

        /// <summary>
        /// Changing this notifies ExMarking, because the marking label reads it.
        /// </summary>
        [ITRField("E", 42, "E-26", false, "Associated Apparatus", ITRFieldType.TextBox)]
        public string AssociatedApparatus { get => associatedApparatus; set { SetProperty(ref associatedApparatus, value); RaisePropertyChanged(() => ExMarking); } }

        /// <summary>
        /// nameof ties the filter to the ExCertificationScheme property, so renaming that property
        /// updates this argument at compile time.
        /// </summary>
        [ITRField("E", 47, "E-31", false, "Equipment Gas Group", ITRFieldType.Dropdown)]
        [Filter(nameof(ExCertificationScheme))]

        public GasGroupAreaType EquipmentGasGroup
        {
            get => equipmentGasGroup;
            set
            {
                // This notifies ExMarking only. The gas group warning is not a property; callers
                // pull it on demand through GetValidationWarningsLocalizationKeys.
                SetProperty(ref equipmentGasGroup, value);
                RaisePropertyChanged(() => ExMarking);
            }
        }
        [ITRField("E", 48, "E-32", false, "Equipment Temperature Rating (T Class)", ITRFieldType.DropdownMultiple)]
        [Filter(nameof(ExCertificationScheme))]


        public TemperatureClass EquipmentTemperatureRating
        {
            get => equipmentTemperatureRating;
            set
            {
                SetProperty(ref equipmentTemperatureRating, value);
                RaisePropertyChanged(() => ExMarking);
            }
        }

        [ITRField("E", 49, "E-33", false, "Temperature Class (Dust)", ITRFieldType.TextBox)]
        public string TemperatureClass { get => temperatureClass; set { SetProperty(ref temperatureClass, value); RaisePropertyChanged(() => ExMarking); } }

        /// <summary>
        /// Min and Max share the ordering value 50 and are told apart by the codes E-34.1 and
        /// E-34.2.
        /// </summary>
        [ITRField("E", 50, "E-34.1", false, "Ambient Temperature Min", ITRFieldType.PrepopulatedTextBox)]
        public string AmbientTemperatureMin { get => ambientTemperatureMin; set => SetProperty(ref ambientTemperatureMin, value); }

        [ITRField("E", 50, "E-34.2", false, "Ambient Temperature Max", ITRFieldType.PrepopulatedTextBox)]
        public string AmbientTemperatureMax { get => ambientTemperatureMax; set => SetProperty(ref ambientTemperatureMax, value); }
        

        [ITRField("E", 51, "E-35", false, "Equipment Protection Level", ITRFieldType.TextBox)]
        public string Epl { get => epl; set { SetProperty(ref epl, value); RaisePropertyChanged(() => ExMarking); } }

        [ITRField("E", 52, "E-36", false, "IP Ratings", ITRFieldType.TextBox)]
        public string IpRatings { get => ipRatings; set => SetProperty(ref ipRatings, value); }

        [ITRField("E", 53, "E-37", false, "Supporting documentation EQ", ITRFieldType.PrepopulatedTextBox)]
        public string SupportingDocumentation { get => supportingDocumentation; set => SetProperty(ref supportingDocumentation, value); }

        [ITRField("E", 54, "E-38", false, "ACCESS", ITRFieldType.DropdownMultiple)]
        public AccessType Access { get => access; set => SetProperty(ref access, value); }

        [ITRField("E", 55, "E-39", false, "ACCESS other", ITRFieldType.TextBox)]
        public string AccessOther { get => accessOther; set => SetProperty(ref accessOther, value); }

        [ITRField("E", 56, "E-40", false, "Barcode / QR Code / RFID", ITRFieldType.TextBox)]
        public string BarcodeOrRfid { get => barcodeOrRfid; set => SetProperty(ref barcodeOrRfid, value); }


        /// <summary>
        /// Built by CreateExLabel on each read and never persisted; any field it reads needs its
        /// setter to notify ExMarking, or bound views go stale.
        /// </summary>
        [System.Text.Json.Serialization.JsonIgnore]
        [Newtonsoft.Json.JsonIgnore]
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public string ExMarking => this.CreateExLabel();


        /// <summary>
        /// Is being used to alter the equipment list item representation
        /// </summary>
        [IgnoreDataMember]
        [System.Text.Json.Serialization.JsonIgnore]
        [XmlIgnore]
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public InspectionResult ResultOfLastInspection { get => result; set => SetProperty(ref result, value); }

        /// <summary>
        /// Like ResultOfLastInspection, this is excluded from data-contract, System.Text.Json and
        /// XML serialization and from mapping. A deserialized instance therefore reads false until
        /// it is set again.
        /// </summary>
        [IgnoreDataMember]
        [System.Text.Json.Serialization.JsonIgnore]
        [XmlIgnore]
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public bool HasFailedSubEquipment { get => hasFailedSubEquipment; set => SetProperty(ref hasFailedSubEquipment, value); }
        /// <summary>
        /// Each '#'-separated part is split on '.', and the text after the first '.' is parsed as
        /// an EquipmentDescriptionType. For example, "A.X#B.Y" yields X then Y. A part with no '.'
        /// throws IndexOutOfRangeException, and an unknown name throws ArgumentException. Since
        /// this is lazy, the exception only surfaces during enumeration. A null or empty string
        /// yields nothing.
        /// </summary>
        public IEnumerable<EquipmentDescriptionType> GetDescriptions()
        {
            if (!string.IsNullOrEmpty(EquipmentDescription))
            {
                var items = EquipmentDescription.Split('#');
                foreach (var item in items)
                {
                    // Only the segment after the first '.' is parsed, so "A.X.Z" yields X. A
                    // trailing '#', as in "A.X#", leaves an empty last part that throws.
                    // Enum.Parse is case-sensitive here, and numeric text such as "A.7" parses to
                    // the value 7 whether or not a member has that value.
                    yield return (EquipmentDescriptionType)Enum.Parse(typeof(EquipmentDescriptionType), item.Split('.')[1]);
                }
            }
        }
        /// <summary>
        /// Same '#' and '.' format and the same failure cases as GetDescriptions, parsed as
        /// ProtectionType.
        /// </summary>
        public IEnumerable<ProtectionType> GetProtectionTypes()
        {
            if (!string.IsNullOrEmpty(ProtectionTechnique))
            {
                var items = ProtectionTechnique.Split('#');
                foreach (var item in items)
                {
                    // Parsing follows the same rules as GetDescriptions: only the second '.'
                    // segment is used, names are case-sensitive, and numeric text is accepted as a
                    // raw value.
                    yield return (ProtectionType)Enum.Parse(typeof(ProtectionType), item.Split('.')[1]);
                }
            }
        }

        /// <summary>
        /// Valid only when the first error does not exist and the item does not equal Default.
        /// Because Equals compares only ParentId and MergeId, an item whose ParentId and MergeId
        /// match Default's values counts as invalid.
        /// </summary>
        [System.Text.Json.Serialization.JsonIgnore]
        [Newtonsoft.Json.JsonIgnore]
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public bool IsValid => GetValidationErrorsLocalizationKeys()?.GetEnumerator()?.MoveNext() != true && !Equals(Default); // https://stackoverflow.com/questions/33578913/checking-if-ienumerablet-is-empty

        /// <summary>
        /// Checks the equipmet items if they completed both fields on the information tab
        /// </summary>
        /// <returns></returns>
        public IEnumerable<string> GetValidationErrorsLocalizationKeys()
        {
            // A whitespace-only MergeId such as "  " fails here, even though Equals would treat it
            // as a real, distinct value.
            if (string.IsNullOrWhiteSpace(MergeId))
            {
                yield return "entity_validation_error_compulsory_equipment_id";
            }
            // The year is optional; when present, it must parse as an integer from 1900 through
            // the current local year, inclusive.
            if (!string.IsNullOrWhiteSpace( YearOfManufacture))
            {
                // This reads the clock, so the same value can become valid once a new year begins.
                if (!int.TryParse(YearOfManufacture, out var year) || year < 1900 || year > DateTime.Now.Year)
                {
                    // int.TryParse with default styles accepts surrounding whitespace and a
                    // leading sign, so " 2020 " and "+2020" pass, while "1899", "20x0" and next
                    // year's number fail.
                    yield return "entity_validation_error_year_1900";
                }
            }
            // The enum is compared with the literal 0, which every enum type converts from
            // implicitly. A property that has never been set holds 0, so a new instance yields
            // this key and the two that follow.
            if (GradeOfInspection == 0)
            {
                yield return "entity_validation_error_compulsory_grade_of_inspection";
            }
            if (ExIndustry == 0)
            {
                yield return "entity_validation_error_compulsory_exindustry";
            }
            if (EquipmentDescriptionCategory == 0)
            {
                yield return "entity_validation_error_compulsory_electriccalnonelectrical";
            }
            // IsNullOrEmpty is used here, not IsNullOrWhiteSpace, so a whitespace-only technique
            // passes this check.
            if (string.IsNullOrEmpty(ProtectionTechnique))
            {
                // The keys come out in a fixed order: equipment id, year, grade, industry,
                // description category, protection technique. A caller that shows them gets that
                // order.
                yield return "entity_validation_error_compulsory_prot_tech";
            }
        }

        /// <summary>
        /// Warnings do not affect IsValid. The gas group check is skipped entirely while the gas
        /// group is Empty.
        /// </summary>
        public IEnumerable<string> GetValidationWarningsLocalizationKeys(Workpack workpack)
        {
            // CheckGasGroup runs only when the sequence is enumerated, so the workpack must still
            // be usable at that point. An Empty gas group is not checked at all, so it produces no
            // warning.
            if (EquipmentGasGroup != 0 && !this.CheckGasGroup(workpack))
            {
                yield return "entity_validation_warning_equipmentgasgroup";
            }
        }

        /// <summary>
        /// string == compares ordinally and case-sensitively, so "p-101" and "P-101" differ. Two
        /// null values compare equal, which is how a blank item matches Default.
        /// </summary>
        public bool Equals(Equipment other) => other != null && ParentId == other.ParentId && MergeId == other.MergeId;

        /// <summary>
        /// A shared blank instance used by IsValid as the not-filled-in reference. Setting
        /// properties on it changes that reference for every caller.
        /// </summary>
        public static Equipment Default { get; } = new Equipment();
    }
}
