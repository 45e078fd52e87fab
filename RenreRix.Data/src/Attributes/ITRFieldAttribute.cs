/*
 * Property attribute that carries field metadata in one of two shapes: a field id with an optional
 * localization id, or six values giving entity type, order, field, compulsory flag, name and
 * ITRFieldType. Each constructor sets only its own group, so the other properties keep their
 * defaults: null, 0, false or Label.
 */
using System;

namespace RenreRix.Data.Attributes
{
    [AttributeUsage(AttributeTargets.Property)]
    public class ITRFieldAttribute : Attribute
    {
        public string EntityType { get; set; }

        public int OrderId { get; set; }

        public string ItrField { get; set; }

        public bool Compulsory { get; set; }

        public string Name { get; set; }       

        public ITRFieldType FieldType { get; set; }

        public string LocalizationId { get; set; }

        public string FieldId { get; set; }

        public ITRFieldAttribute(string fieldId, string localizationId = null)
        {
            FieldId = fieldId;
            LocalizationId = localizationId;
        }

        /// <summary>
        /// FieldId and LocalizationId stay null when this constructor is used.
        /// </summary>
        public ITRFieldAttribute(string entityType, int orderId, string itrField, bool compulsory, string name, ITRFieldType fieldType)
        {
            EntityType = entityType;
            OrderId = orderId;
            ItrField = itrField;
            Compulsory = compulsory;
            Name = name;
            FieldType = fieldType;
        }
    }

    /// <summary>
    /// Label is the first member, value 0, so an unset FieldType reads as Label.
    /// </summary>
    public enum ITRFieldType
    {
        Label,
        TextBox,
        PrepopulatedTextBox,
        RadioButtons,
        Dropdown,
        DropdownMultiple,
        Attachment,
        Checkbox,
        Date
    }
}
