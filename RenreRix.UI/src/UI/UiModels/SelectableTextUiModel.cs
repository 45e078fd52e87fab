/*
 * Selectable text items. The plain class adds nothing to its base; the generic one also carries a
 * payload, returns Description from ToString and hashes by the payload, giving 0 when it is null.
 */
namespace RenreRix.UI.UiModels
{
    public class SelectableTextUiModel : ASelectableUIModel
    {
    }

    public class SelectableTextUiModel<T> : SelectableTextUiModel
    {
        public override string ToString()
        {
            return Description;
        }

        public T Data { get; set; }

        public override int GetHashCode()
        {
            return Data?.GetHashCode() ?? 0;
        }
    }
}
