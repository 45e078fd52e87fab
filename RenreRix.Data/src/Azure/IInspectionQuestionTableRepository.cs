namespace RenreRix.Data.Azure
{
    /// <summary>
    /// Server-side store of inspection questions; nothing reads or writes it yet.
    /// </summary>
    public interface IInspectionQuestionTableRepository
    {
    }
}
