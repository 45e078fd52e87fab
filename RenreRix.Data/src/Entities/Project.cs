/*
 * Holds a project's identity and drawing details, with validation that requires a non-blank
 * MergeId and Name. FolderInformation is kept out of the JSON, XML and data contract serializers
 * and out of the database mapping. Equality, and so the Default check in IsValid, rests on MergeId
 * alone.
 */
using RenreRix.Data.Attributes;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace RenreRix.Data.Entities
{
    public class Project : BaseEntity, IVerifiable, IEquatable<Project>
    {
        public static Project Default { get; } = new Project();

        private string mergeId;
        private string name;
        private string clientName;
        private string gaDrawingNumber;
        private string hacDrawingNumber;
        private string appVersionInfo;

        private string folderInformation = "...";

        public Project()
        {
        }

        /// <summary>
        /// Copies Id and the seven properties declared here through their setters. other must not
        /// be null, or the first line throws.
        /// </summary>
        public Project(Project other)
        {
            Id = other.Id;
            MergeId = other.MergeId;
            Name = other.Name;
            ClientName = other.ClientName;
            GaDrawingNumber = other.GaDrawingNumber;
            HacDrawingNumber = other.HacDrawingNumber;
            AppVersionInfo = other.AppVersionInfo;
            FolderInformation = other.FolderInformation;
        }

        /// <summary>
        /// MergeId and Name feed validation, so their setters also raise a change for IsValid. The
        /// other setters do not.
        /// </summary>
        [ITRField("P", 1, "Field#3", true, "RenreRix Project ID*", ITRFieldType.TextBox)]
        public string MergeId { get => mergeId; set { SetProperty(ref mergeId, value); RaisePropertyChanged(nameof(IsValid)); } }

        [ITRField("P", 2, "Field#1", true, "Project Name*", ITRFieldType.TextBox)]
        public string Name { get => name; set { SetProperty(ref name, value); RaisePropertyChanged(nameof(IsValid)); } }

        [ITRField("P", 3, "Field#2", false, "Client Name", ITRFieldType.TextBox)]
        public string ClientName { get => clientName; set { SetProperty(ref clientName, value); } }

        [ITRField("P", 13, "Field#9", false, "GA Drawing Number", ITRFieldType.TextBox)]
        public string GaDrawingNumber { get => gaDrawingNumber; set { SetProperty(ref gaDrawingNumber, value); } }

        [ITRField("P", 14, "Field#10", false, "HAC Drawing Number", ITRFieldType.TextBox)]
        public string HacDrawingNumber { get => hacDrawingNumber; set { SetProperty(ref hacDrawingNumber, value); } }

        public string AppVersionInfo { get => appVersionInfo; set { SetProperty(ref appVersionInfo, value); } }

        /// <summary>
        /// This property is never saved or serialized, so a loaded or deserialized project starts
        /// with the placeholder set on the field.
        /// </summary>
        [IgnoreDataMember]
        [JsonIgnore]
        [XmlIgnore]
        [NotMapped]
        public string FolderInformation { get => folderInformation; set => SetProperty(ref folderInformation, value); }

        /// <summary>
        /// Example: MergeId "P1" with a blank Name yields a key, so the result is false. MergeId
        /// "P1" with Name "A" yields none, and Equals(Default) compares "P1" with Default's null
        /// MergeId, so the result is true.
        /// </summary>
        [System.Text.Json.Serialization.JsonIgnore]
        [JsonIgnore]
        [NotMapped]
        public bool IsValid => GetValidationErrorsLocalizationKeys()?.GetEnumerator()?.MoveNext() != true && !Equals(Default);

        public IEnumerable<string> GetValidationErrorsLocalizationKeys()
        {
            if (string.IsNullOrWhiteSpace(MergeId))
            {
                yield return "entity_validation_error_compulsory_project_id";
            }

            if (string.IsNullOrWhiteSpace(Name))
            {
                yield return "entity_validation_error_compulsory_project_name";
            }
        }

        public bool Equals(Project other)
        {
            // Only MergeId is compared, so two projects with the same MergeId but different names
            // are equal, and so are two with null MergeId.
            return MergeId == other.MergeId;
        }
    }
}
