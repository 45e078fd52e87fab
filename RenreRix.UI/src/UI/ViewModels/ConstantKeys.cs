/*
 * Shared string keys that view models and views use to name equipment and area fields, filters and
 * list selectors, so both sides use one spelling. Each value is its constant's name with any
 * trailing Key or Selector removed, for example FacilityKey gives 'Facility'. Because these are
 * const, the values are compiled into every referencing assembly, so changing one means rebuilding
 * those assemblies.
 */
namespace RenreRix.UI.ViewModels {
    /// <summary>
    /// Common used const values
    /// </summary>
    public static class ConstantKeys {
        /// <summary>
        /// Equipment filter key
        /// </summary>
        public const string EquipmentFilterKey = "EquipmentFilter";

        public const string DisplayColumnKey = "DisplayColumn";

        public const string FacilityKey = "Facility";
        public const string TypeOfPlantKey = "TypeOfPlant";

        /// <summary>
        /// These area-side names differ from EquipmentGasGroupKey and
        /// EquipmentTemperatureRatingKey, so area and equipment entries never share a key.
        /// </summary>
        public const string ZoneClassDivAreaKey = "ZoneClassDivArea";
        public const string GasGroupAreaKey = "GasGroupArea";
        public const string TemperatureClassOfAreaKey = "TemperatureClassOfArea";

        public const string ExIndustryKey = "ExIndustry";
        public const string GradeOfInspectionKey = "GradeOfInspection";
        /// <summary>
        /// This constant has no Key suffix, unlike its neighbours, but its value still equals its
        /// name.
        /// </summary>
        public const string ExCertificationAuthority = "ExCertificationAuthority";
        public const string ExCertificateNoSelector = "ExCertificateNo";

        /// <summary>
        /// From here most names end in Selector, and the value still drops the suffix, so
        /// ManufacturerSelector gives 'Manufacturer'.
        /// </summary>
        public const string ManufacturerSelector = "Manufacturer";
        public const string ModelTypeSelector = "ModelType";
        public const string SupportingDocumentationSelector = "SupportingDocumentation";

        public const string MotorPowerSelector = "MotorPower";
        public const string MotorVoltageSelector = "MotorVoltage";
        public const string MotorCurrentSelector = "MotorCurrent";
        public const string MotorSpeedSelector = "MotorSpeed";
        public const string MotorOverloadSelector = "MotorOverload";
        public const string MotorRwSelector = "MotorRw";
        public const string MotorWbSelector = "MotorWb";
        public const string MotorBrSelector = "MotorBr";
        public const string MotorReSelector = "MotorRe";
        public const string MotorWeSelector = "MotorWe";
        public const string MotorBeSelector = "MotorBe";

        /// <summary>
        /// The shared SafetyBarrier prefix keeps these values distinct from the similarly worded
        /// model and type selectors above.
        /// </summary>
        public const string SafetyBarrierMakeSelector = "SafetyBarrierMake";
        public const string SafetyBarrierModelSelector = "SafetyBarrierModel";
        public const string SafetyBarrierTypeSelector = "SafetyBarrierType";
        public const string SafetyBarrierExProtectionSelector = "SafetyBarrierExProtection";
        public const string SafetyBarrierExCertSelector = "SafetyBarrierExCert";
        public const string SafetyBarrierCabinetNumberSelector = "SafetyBarrierCabinetNumber";
        public const string SafetyBarrierLoopDwgSelector = "SafetyBarrierLoopDwg";
        public const string SafetyBarrierIsCalcDocSelector = "SafetyBarrierIsCalcDoc";
        public const string SafetyBarrierOtherSelector = "SafetyBarrierOther";

        public const string EquipmentDescriptionKey = "EquipmentDescription";
        public const string EquipmentDescriptionCategoryKey = "EquipmentDescriptionCategory";
        /// <summary>
        /// Values stored under this key appear to come from ProtectionTechniqueToStringConverter,
        /// which splits comma-separated text onto separate lines.
        /// </summary>
        public const string ProtectionTechniqueKey = "ProtectionTechnique";
        public const string ExCertificationSchemeKey = "ExCertificationScheme";

        public const string EquipmentGasGroupKey = "EquipmentGasGroup";
        public const string EquipmentTemperatureRatingKey = "EquipmentTemperatureRating";

        public const string AccessKey = "Access";

        public const string SafetyCategoryKey = "SafetyCategory";

    }
}
