/*
 * Stores one inspection answer with the question it answers kept as a JSON copy rather than a
 * reference to a question object. The question goes in through SetInsectionQuestion and comes out
 * through GetInspectionQuestion, both using Newtonsoft.Json.
 */
using RenreRix.Data.ExCompliances;
using Newtonsoft.Json;

namespace RenreRix.Data.Entities
{
    public class InspectionAnswer : BaseEntity
    {
        private string parentId;
        private string name;
        private InspectionResult inspectionResult;
        private string comment;
        private FaultCategoryType fault;
        private string suggestion;
        private string inspectionQuestionJson;

        public string ParentId { get => parentId; set => SetProperty(ref parentId, value); }

        [System.Obsolete]
        public string Name { get => name; set => SetProperty(ref name, value); }

        public InspectionResult InspectionResult { get => inspectionResult; set => SetProperty(ref inspectionResult, value); }

        public string Comment { get => comment; set => SetProperty(ref comment, value); }

        public FaultCategoryType FaultCategorization { get => fault; set => SetProperty(ref fault, value); }

        public string Suggestion { get => suggestion; set => SetProperty(ref suggestion, value); }

        public string InspectionQuestionJson { get => inspectionQuestionJson; set => SetProperty(ref inspectionQuestionJson, value); }

        /// <summary>
        /// Deserializes a new object from the stored JSON on every call, so edits to the result are
        /// lost unless passed back to SetInsectionQuestion. Returns null when no question was
        /// stored.
        /// </summary>
        public InspectionQuestion GetInspectionQuestion()
        {
            if (inspectionQuestionJson == null)
                return null;
            return JsonConvert.DeserializeObject<InspectionQuestion>(inspectionQuestionJson);
        }

        /// <summary>
        /// A null question clears the JSON to null. The backing field is written directly, not
        /// through the InspectionQuestionJson setter.
        /// </summary>
        public void SetInsectionQuestion(InspectionQuestion inspectionQuestion)
        {
            inspectionQuestionJson = inspectionQuestion != null ? JsonConvert.SerializeObject(inspectionQuestion) : null;
        }
    }
}
