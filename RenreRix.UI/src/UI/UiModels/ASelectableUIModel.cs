/*
 * Holds the selection state and description text of a list item and raises change notifications
 * through SetProperty; both properties are virtual so subclasses can override them.
 */
using Ixdetix.Core.Models;

namespace RenreRix.UI.UiModels
{
    public class ASelectableUIModel : NotifyPropertyChanged
    {
        private bool isSelected;

        private string description;

        public virtual bool IsSelected { get => isSelected; set => SetProperty(ref isSelected, value); }

        public virtual string Description { get => description; set => SetProperty(ref description, value); }
    }
}
