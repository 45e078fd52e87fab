namespace Ixdetix.ViewModels
{
    /// <summary>
    /// Opens an editor: the entity to edit (null for a new one) and the state handed back on close.
    /// </summary>
    public class EditorViewModelViewModelParam<TEntity>
    {
        public TEntity Data { get; set; }

        public SimpleStateHolder StateHolder { get; set; }
    }
}
