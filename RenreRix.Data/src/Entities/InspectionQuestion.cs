/*
 * Describes one inspection checklist question with its standard, table references, ordering key
 * and group header. Validation requires only non-blank question text. IsValid runs that validation
 * and also checks the question against the shared Default instance. Because IsValid is derived
 * from Question, setting Question also raises a change for IsValid.
 */
using RenreRix.Data.ExCompliances;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;

namespace RenreRix.Data.Entities
{
    public class InspectionQuestion : BaseEntity, IVerifiable
    {
        public static InspectionQuestion Default { get; } = new InspectionQuestion();

        private string question;

        public InspectionQuestion()
        {
            UpdatedAt = DateTime.UtcNow;
        }

        /// <summary>
        /// The letter reference comes before the table reference in the parameter list, the reverse
        /// of the property order. Chaining to the parameterless constructor stamps UpdatedAt with
        /// the current UTC time.
        /// </summary>
        public InspectionQuestion(IecStandard standard, string tableLetterReference, string tableReference, double orderId, string header, string question) : this()
        {
            Standard = standard;
            TableReference = tableReference;
            TableLetterReference = tableLetterReference;
            OrderId = orderId;
            QuestionGroupHeader = header;
            Question = question;
        }

        public IecStandard Standard { get; set; }

        public ExType ExType { get; set; }
        public EquipmentKind Kind { get; set; }

        public GradeOfInspection Grade { get; set; }

        // Compliances

        public string TableReference { get; set; }

        public string TableLetterReference { get; set; }

        public double OrderId { get; set; }

        public string Question { get => question; set { SetProperty(ref question, value); RaisePropertyChanged(nameof(IsValid)); } }

        public string QuestionGroupHeader { get; set; }

        public string ParentId { get; set; }

        /// <summary>
        /// MoveNext returns true once the iterator yields a first key, so a blank or whitespace
        /// Question makes this false.
        /// </summary>
        [System.Text.Json.Serialization.JsonIgnore]
        [JsonIgnore]
        [NotMapped]
        public bool IsValid => GetValidationErrorsLocalizationKeys()?.GetEnumerator()?.MoveNext() != true && !Equals(Default);

        /// <summary>
        /// Any non-null ParentId, even an empty string, makes the question count as custom.
        /// </summary>
        [System.Text.Json.Serialization.JsonIgnore]
        [JsonIgnore]
        [NotMapped]
        public bool IsCustom => ParentId != null;

        public IEnumerable<string> GetValidationErrorsLocalizationKeys()
        {
            if (string.IsNullOrWhiteSpace(Question))
            {
                yield return "entity_validation_error_compulsory_question";
            }
        }
    }
}
