/*
 * Shows the given attachments through a private adapter whose tap toggles IsSelected instead of
 * opening the attachment. Back closes the popup with the entities of the selected items. Prepare
 * must run before use, as it fills the adapter's list.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Ixdetix.ViewModels;
using MvvmCross.Logging;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;
using RenreRix.Data.Entities;
using RenreRix.UI.UiModels;

namespace RenreRix.UI.ViewModels.Popups
{
    /// <summary>
    /// Lets the user tick some of the given attachments; a tap ticks or unticks one, OK (or back)
    /// closes with the ticked ones.
    /// </summary>
    public class AttachmentPickerGalleryViewModel : ViewModelBase<IEnumerable<Attachment>, IEnumerable<Attachment>>
    {
        public AttachmentPickerGalleryViewModel(IMvxLogProvider logProvider, IMvxNavigationService navigationService) : base(logProvider, navigationService)
        {
            Adapter = new SelectingAdapter(logProvider, navigationService);
        }

        public AttachmentAdapterViewModel Adapter { get; }

        public override void Prepare(IEnumerable<Attachment> parameter)
        {
            // Replaces the adapter's list with one new UI model per given attachment, in the given
            // order.
            Adapter.FilteredItems = new MvxObservableCollection<AttachmentUiModel>(parameter.Select(x => new AttachmentUiModel(x)));
        }

        /// <summary>
        /// The result is a list, which is empty rather than null when nothing is selected.
        /// </summary>
        protected override Task ExecuteBackPressedCommandAsync()
            => Close(this, Adapter.FilteredItems.Where(x => x.IsSelected).Select(x => x.Entity).ToList());

        private class SelectingAdapter : AttachmentAdapterViewModel
        {
            public SelectingAdapter(IMvxLogProvider logProvider, IMvxNavigationService navigationService) : base(logProvider, navigationService)
            {
                IsReadonly = true;
            }

            protected override Task ExecuteShowAttachmentCommandAsync(AttachmentUiModel item)
            {
                // Showing an attachment is replaced by toggling its selection, so repeated taps
                // select and deselect it.
                item.IsSelected = !item.IsSelected;
                return Task.CompletedTask;
            }
        }
    }
}
