/*
 * Selectable item that carries a payload of type T; its hash code is the payload's hash, or 0 when
 * the payload is null.
 */
namespace RenreRix.UI.UiModels
{
    public class MultiSelectableUIModel<T> : ASelectableUIModel
    {
        public T Data { get; set; }

        public override int GetHashCode()
        {
            return Data?.GetHashCode() ?? 0;
        }
    }
}
