/*
 * Unit checks of Ex compliance rules on the entities: gas group suitability, the EPL a safety
 * category allows, how the Ex marking is built, how workpack value sets are filtered, IsValid
 * change notification and enum localization. Most checks use plain entities without a container.
 * The localizer checks start a DataApp first, so a populated container is in place.
 */
using System.Linq;
using RenreRix.Data;
using RenreRix.Data.Entities;
using RenreRix.Data.ExCompliances;
using RenreRix.Data.Services;
using Xunit;

namespace RenreRix.Tests
{
    public class ExRulesTests
    {
        [Theory]
        [InlineData(GasGroupAreaType.IIA | GasGroupAreaType.IIC, GasGroupAreaType.IIB, true)]
        [InlineData(GasGroupAreaType.IIC, GasGroupAreaType.IIB, false)]
        public void Equipment_gas_group_must_suit_one_of_the_area_groups(GasGroupAreaType area, GasGroupAreaType equipment, bool suits)
        {
            // The area is a set of flags: IIA|IIC accepts IIB because IIB suits one of the two
            // groups, while IIC alone does not.
            Assert.Equal(suits, new Equipment { EquipmentGasGroup = equipment }.CheckGasGroup(new Workpack { GasGroupArea = area }));
        }

        [Theory]
        [InlineData("Gb", true)]
        [InlineData("Gb / Gc", false)]
        public void Epl_must_be_one_the_safety_category_allows(string epl, bool allowed)
        {
            // A combined EPL such as "Gb / Gc" is rejected for a high safety category with gases,
            // while "Gb" alone passes.
            Assert.Equal(allowed, new Equipment { ExIndustry = ExIndustryType.Gases, SafetyCategory = SafetyCategoryType.High, Epl = epl }.CheckEpl());
        }

        [Fact]
        public void Ex_marking_is_built_from_the_equipment_fields()
        {
            var equipment = new Equipment
            {
                ExCertificationScheme = ExCertificationSchemes.ATEX,
                ExIndustry = ExIndustryType.Gases,
                SafetyCategory = SafetyCategoryType.High,
                ProtectionTechnique = "GAS.db",
                EquipmentGasGroup = GasGroupAreaType.IIB,
                EquipmentTemperatureRating = TemperatureClass.T4,
                Epl = "Gb",
            };

            // The marking joins the scheme, group and category part with the protection, gas
            // group, temperature class and EPL in that order.
            Assert.Equal("II 2 G Ex db IIB T4 Gb", equipment.ExMarking);
        }

        [Fact]
        public void Workpack_value_sets_follow_facility_plant_and_certification_scheme()
        {
            var workpack = new Workpack();
            var values = new WorkpackValueSetProvider(workpack);

            workpack.Facility = FacilityType.New;
            // A new facility narrows the plant types to these three.
            Assert.Equal(new[] { PlantType.Id, PlantType.Pres, PlantType.Pro }, values.PlantTypeList);
            workpack.TypeOfPlant = PlantType.Id;
            // Choosing the plant type also sets the workpack's grade of inspection.
            Assert.Equal(GradeOfInspection.InitialDetailed, workpack.GradeOfInspection);

            workpack.ExCertificationScheme = ExCertificationSchemes.AEx;
            var key = nameof(Workpack.TemperatureClassOfArea);
            // The mappings are filtered by the current scheme; under AEx only the temperature
            // classes whose names end in "NA" are kept.
            var classes = values.PrefilterMappings(key, values.GetOrderedValueMapping<TemperatureClassOfArea>(key)).Keys;
            Assert.NotEmpty(classes);
            Assert.All(classes, x => Assert.EndsWith("NA", x.ToString()));
        }

        [Fact]
        public void Equipment_validity_is_notified_by_each_field_it_checks()
        {
            var equipment = new Equipment();
            var notified = 0;
            // Counts only the change events raised for IsValid.
            equipment.PropertyChanged += (_, e) => notified += e.PropertyName == nameof(Equipment.IsValid) ? 1 : 0;
            equipment.ExIndustry = ExIndustryType.Gases;
            equipment.EquipmentDescriptionCategory = EquipmentDescriptionCategory.Electrical;
            equipment.YearOfManufacture = "1800";
            // Each of the three fields raises exactly one IsValid event, whatever value it is set
            // to.
            Assert.Equal(3, notified);
        }

        [Fact]
        public void Localizer_shows_none_for_null()
        {
            using var app = DataApp.Start();
            // A null value is shown as "None".
            Assert.Equal("None", app.Resolve<IEnumLocalizerService>().Localize(null, null));
        }

        [Theory]
        [InlineData(InspectionResult.Ok, null, "OK")]
        [InlineData(GradeOfInspection.Visual | GradeOfInspection.Detailed, EnumLocalizerService.ShortName, "V, D")]
        [InlineData((GradeOfInspection)0, null, "N/A")]
        public void Enum_values_are_localized_from_labels_or_display_attributes(object value, string prefix, string text)
        {
            using var app = DataApp.Start();
            // Combined flags are joined with ", " using the ShortName labels, for example "V, D";
            // the zero value is shown as "N/A".
            Assert.Equal(text, ((System.Enum)value).GetLocalizedValue(prefix));
        }
    }
}
