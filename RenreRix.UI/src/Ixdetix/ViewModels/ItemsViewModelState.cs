/*
 * Names the four states an item list moves between.
 */
namespace Ixdetix.ViewModels
{
    public enum ItemsViewModelState {
        Idle,
            Creating,
            Editing,
            Deleting,
        }
}
