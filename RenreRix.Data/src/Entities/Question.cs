namespace RenreRix.Data.Entities
{
    /// <summary>
    /// A question as presented for answering, with the stored question it comes from.
    /// </summary>
    public class Question
    {
        public InspectionQuestion OriginalEntity { get; set; }
    }
}
