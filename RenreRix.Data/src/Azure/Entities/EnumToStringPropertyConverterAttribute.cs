/*
 * Parameterless marker for a property; its presence alone selects that property for
 * EnumToStringPropertyConverter's string conversion.
 */
using System;
namespace RenreRix.Data.Azure.Entities
{
    [AttributeUsage(AttributeTargets.Property)]
    public class EnumToStringPropertyConverterAttribute : Attribute
    {
        public EnumToStringPropertyConverterAttribute()
        {
        }
    }
}
