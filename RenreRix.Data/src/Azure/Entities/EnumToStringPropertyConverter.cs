/*
 * Reflection helpers that write and read the properties marked with
 * EnumToStringPropertyConverterAttribute as Azure table string properties, keyed by property name.
 * The enum values are stored as text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Microsoft.WindowsAzure.Storage.Table;

namespace RenreRix.Data.Azure.Entities
{
    public class EnumToStringPropertyConverter
    {
        public static void Serialize<TEntity>(TEntity entity, IDictionary<string, EntityProperty> results)
        {
            // Flags values round-trip: IIA | IIB is written as "IIA, IIB", which Enum.Parse turns
            // back into 12. A null value is stored as a null string, and by the IDictionary
            // contract Add rejects a name that results already holds.
            entity.GetType().GetProperties().Where(x => x.GetCustomAttributes(typeof(EnumToStringPropertyConverterAttribute), false).Count() > 0).ToList().ForEach(x => results.Add(x.Name, new EntityProperty(x.GetValue(entity) != null ? x.GetValue(entity).ToString() : null)));
        }

        public static void Deserialize<TEntity>(TEntity entity, IDictionary<string, EntityProperty> properties)
        {
            // A marked property whose name is missing from properties is set to a boxed 0 instead
            // of a parsed value.
            entity.GetType().GetProperties().Where(x => x.GetCustomAttributes(typeof(EnumToStringPropertyConverterAttribute), false).Count() > 0).ToList().ForEach(x => x.SetValue(entity, properties.ContainsKey(x.Name) ? Enum.Parse(x.PropertyType, properties[x.Name].StringValue) : (object)0));
        }
    }
}
