/*
 * Holds an inspection's parent link, state, result, data origin and equipment, with each backed
 * property's setter passing through SetProperty. Equipment is kept as a JSON string: SetEquipment
 * serializes an object into it and GetEquipment turns it back with Newtonsoft.Json.
 */
using Newtonsoft.Json;
using System;
using System.ComponentModel.DataAnnotations.Schema;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace RenreRix.Data.Entities
{
    public class Inspection : BaseEntity
    {
        private string parentId;
        private string abandonedAnswerId;
        private string dataOrigin;
        private InspectionState state;
        private InspectionResult result;
        private string equipmentJson;
        private bool isEquipmentCompatible;

        public Inspection()
        {
        }

        public string ParentId
        {
            get => parentId;
            set => SetProperty(ref parentId, value);
        }

        public string AbandonedAnswerId
        {
            get => abandonedAnswerId;
            set => SetProperty(ref abandonedAnswerId, value);
        }

        public string DataOrigin
        {
            get => dataOrigin;
            set => SetProperty(ref dataOrigin, value);
        }

        public InspectionState State
        {
            get => state;
            set => SetProperty(ref state, value);
        }

        public InspectionResult Result
        {
            get => result;
            set => SetProperty(ref result, value);
        }

        public string EquipmentJson
        {
            get => equipmentJson;
            set => SetProperty(ref equipmentJson, value);
        }

        /// <summary>
        /// Defaults to the UTC time when the instance is constructed.
        /// </summary>
        public virtual DateTime CreatedOn { get; set; } = DateTime.UtcNow;

        public string MergeId { get; set; } = Guid.NewGuid().ToString();

        /// <summary>
        /// Excluded from data contract, JSON and XML serialization and from database mapping, so
        /// after a reload it is back to false.
        /// </summary>
        [IgnoreDataMember]
        [JsonIgnore]
        [XmlIgnore]
        [NotMapped]
        public bool IsEquipmentCompatible
        {
            get => isEquipmentCompatible;
            set => SetProperty(ref isEquipmentCompatible, value);
        } 


        /// <summary>
        /// Writes the backing field directly rather than through SetProperty, as the EquipmentJson
        /// setter does; passing null clears the stored JSON.
        /// </summary>
        public void SetEquipment(Equipment equipment)
        {
            equipmentJson = equipment == null ? null : JsonConvert.SerializeObject(equipment);
        }

        /// <summary>
        /// Each call deserializes a new object, so edits to it are kept only after passing it to
        /// SetEquipment again.
        /// </summary>
        public Equipment GetEquipment()
        {
            if (EquipmentJson == null)
            {
                return null;
            }

            return JsonConvert.DeserializeObject<Equipment>(EquipmentJson);
        }
    }
}
