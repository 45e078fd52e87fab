/*
 * Reads the Display attributes of enum members and turns enum values into localized text through
 * the localizer registered in the IoC container.
 */
using RenreRix.Data.Services;
using MvvmCross;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Reflection;

namespace RenreRix.Data
{
    public static partial class EnumExtensions
    {
        /// <summary>
        /// Lists every value of TEnum with its Display attribute, sorted by the attribute's Order.
        /// Members with no attribute or no Order sort as 0, and ties keep their GetValues order
        /// because OrderBy is stable.
        /// </summary>
        public static Dictionary<TEnum, DisplayAttribute> GetOrderedValueMapping<TEnum>()
        {
            var mappingEnums = new List<(TEnum value, DisplayAttribute attribute)>();
            foreach (TEnum val in System.Enum.GetValues(typeof(TEnum)))
            {
                var display = val.GetDisplayAttribute();
                mappingEnums.Add((val, display));
            }

            mappingEnums = mappingEnums.OrderBy(x => x.attribute?.GetOrder() ?? 0).ToList();

            var dict = mappingEnums.ToDictionary(x => x.value, y => y.attribute);

            return dict;
        }

        public static DisplayAttribute GetDisplayAttribute(this object item)
        {
            // Looks up the field named by ToString, so a combined flags value such as "A, B"
            // matches no field and yields null.
            FieldInfo fi = item.GetType().GetField(item.ToString());

            return fi?.GetCustomAttributes(typeof(DisplayAttribute), true).FirstOrDefault() as DisplayAttribute;
        }

        public static string GetLocalizedValue(this Enum value, string prefix = null)
        {
            // Zero, the unset value, returns "N/A" without touching the localizer. Any other value
            // needs IEnumLocalizerService registered in the MvvmCross container.
            if (Convert.ToInt64(value) == 0)
            {
                return "N/A";
            }

            var service = Mvx.IoCProvider.GetSingleton<IEnumLocalizerService>();

            return service.Localize(value, prefix);
        }
    }
}
