/*
 * Marks a property as a filter. The two constructors fill separate properties: FieldId with an
 * optional LocalizationId, or GroupSelector on its own.
 */
using System;

namespace RenreRix.Data.Attributes
{
    [AttributeUsage(AttributeTargets.Property)]
    public class FilterAttribute : Attribute
    {
        public string GroupSelector { get; set; }

        public string LocalizationId { get; set; }

        public string FieldId { get; set; }

        public FilterAttribute(string fieldId, string localizationId = null)
        {
            FieldId = fieldId;
            LocalizationId = localizationId;
        }

        /// <summary>
        /// A call with one argument, such as Filter("x"), binds to this constructor, because C#
        /// prefers the overload that needs no default value. Reaching the other constructor takes
        /// two arguments or a named fieldId.
        /// </summary>
        public FilterAttribute(string groupSelector)
        {
            GroupSelector = groupSelector;
        }
    }
}
