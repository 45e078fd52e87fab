/*
 * Builds display text for a Workpack's area classification and its facility type, and checks
 * whether the classification fields are filled in. GetAreaClassification joins localized zone, gas
 * group and temperature-class short name with the IP rating, an ambient temperature range and EPL.
 * IsAreaClassificationValid requires the four strings to be non-blank and the three coded values
 * to be non-zero.
 */
using RenreRix.Data;
using RenreRix.Data.Entities;

namespace RenreRix.UI.Extensions
{
    public static class ModelExtensions
    {
        public static string GetAreaClassification(this Workpack Entity)
        {
            // For example, Min "-20" and Max "40" give "-20°C - +40°C"; a plus sign is always
            // placed before Max.
            var temperature = Entity.AmbientTemperatureMin + "°C - +" + Entity.AmbientTemperatureMax + "°C";

            // Removing "N/A" leaves the spaces around it in place, and only leading and trailing
            // whitespace is trimmed.
            return
            (
                Entity.ZoneClassDivArea.GetLocalizedValue() + " "
                + Entity.GasGroupArea.GetLocalizedValue() + " "
                + Entity.TemperatureClassOfArea.GetLocalizedValue("ShortName") + " "
                + Entity.IpRating + " "
                + temperature + " "
                + Entity.Epl
            )
            .Replace("N/A", "").TrimStart().TrimEnd();
        }

        public static bool IsAreaClassificationValid(this Workpack Entity)
        {
            if (string.IsNullOrWhiteSpace(Entity.AmbientTemperatureMin) || string.IsNullOrWhiteSpace(Entity.AmbientTemperatureMax)
                || string.IsNullOrWhiteSpace(Entity.IpRating) || string.IsNullOrWhiteSpace(Entity.Epl))
            {
                return false;
            }

            // A zero value here and in the two checks below counts as unset.
            if (Entity.ZoneClassDivArea == 0)
            {
                return false;
            }

            if (Entity.GasGroupArea == 0)
            {
                return false;
            }

            if (Entity.TemperatureClassOfArea == 0)
            {
                return false;
            }

            return true;
        }

        public static string GetTypeOfFacility(this Workpack workpack)
        {
            return $"{workpack.Facility.GetLocalizedValue()} / {workpack.TypeOfPlant.GetLocalizedValue()}";
        }
    }
}
