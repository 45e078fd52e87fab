/*
 * Base for a screen that picks several items from a list. Prepare takes the request, seeds
 * SelectedItems from the items already flagged and adds every item to cachedEntities, which is the
 * only set that filtering searches. SelectCommand flips an item's flag and keeps SelectedItems in
 * step with it. AcceptCommand closes the screen and returns SelectedItems, while back press closes
 * it with no result. When the view finishes, a close result that is still pending is cancelled.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using RenreRix.UI.UiModels;
using MvvmCross.Commands;
using MvvmCross.Logging;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;

namespace Ixdetix.ViewModels
{
    public abstract class AMultiSelectorViewModel<TSubject> : AItemsSearchViewModel<TSubject>, IMvxViewModel<MultiSelectorParam<TSubject>, IEnumerable<TSubject>> where TSubject : ASelectableUIModel, new()
    {
        /// <summary>
        /// Holds the whole request from Prepare so subclasses can read fields this base does not
        /// copy out.
        /// </summary>
        protected MultiSelectorParam<TSubject> parameter;
        private IMvxAsyncCommand acceptCommand;
        private IMvxCommand<TSubject> selectCommand;
        private ObservableCollection<TSubject> selectedItems = new ObservableCollection<TSubject>();

        public bool ShowSearch { get; set; } = true;

        protected AMultiSelectorViewModel(IMvxLogProvider logProvider, IMvxNavigationService navigationService)
            : base(logProvider, navigationService)
        {
        }

        public override bool CanViewDestroy { get; set; }

        public TaskCompletionSource<object> CloseCompletionSource { get; set; }

        public string Title { get; set; }

        public ObservableCollection<TSubject> SelectedItems
        {
            get => selectedItems;
            set => SetProperty(ref selectedItems, value);
        }

        public IMvxAsyncCommand AcceptCommand => acceptCommand ??= new MvxAsyncCommand(ExecuteAcceptCommand, CanExecuteAcceptCommand);

        public IMvxCommand<TSubject> SelectCommand => selectCommand ??= new MvxCommand<TSubject>(ExecuteSelectCommand);

        protected virtual bool CanExecuteAcceptCommand() => true;

        /// <summary>
        /// Returns the live SelectedItems collection as the navigation result.
        /// </summary>
        protected virtual Task ExecuteAcceptCommand() => this.Close(this, SelectedItems);

        /// <summary>
        /// Closing with default gives the caller null, so a back press differs from accepting an
        /// empty selection.
        /// </summary>
        protected override Task ExecuteBackPressedCommandAsync() => this.Close(this, default);

        protected virtual void ExecuteSelectCommand(TSubject arg)
        {
            if (arg is null)
            {
                return;
            }

            // The flag is flipped first, and the checks below bring SelectedItems in line with its
            // new value. For example, a pre-selected item that is tapped becomes false and is
            // removed.
            arg.IsSelected = !arg.IsSelected;

            SelectedItem = arg;

            // The Contains checks keep the collection free of duplicates and skip removing an item
            // it does not hold.
            if (arg.IsSelected && !SelectedItems.Contains(arg))
            {
                SelectedItems.Add(arg);
                return;
            }

            if (!arg.IsSelected && SelectedItems.Contains(arg))
            {
                SelectedItems.Remove(arg);
            }
        }

        public override void ViewDestroy(bool viewFinishing = true)
        {
            // Cancels the awaited close result only when the view is really finishing and the task
            // is still open, so a caller waiting on it does not hang.
            if (CanViewDestroy && viewFinishing && CloseCompletionSource is not null && !CloseCompletionSource.Task.IsCompleted
                                                                                    && !CloseCompletionSource.Task.IsFaulted)
            {
                CloseCompletionSource.TrySetCanceled();
            }
            base.ViewDestroy(viewFinishing);
        }

        public virtual void Prepare(MultiSelectorParam<TSubject> parameter)
        {
            this.parameter = parameter;
            Title = parameter.Title ?? string.Empty;
            Message = parameter.Message;
            ShowSearch = parameter.ShowSearch;
            // Items flagged in the input start out in SelectedItems.
            var selected = parameter?.Items.Where(x => x.IsSelected)?.ToList();
            SelectedItems = new ObservableCollection<TSubject>(selected ?? Enumerable.Empty<TSubject>());

            // Every input item becomes searchable, whether or not it is selected.
            cachedEntities.AddRange(parameter?.Items ?? Enumerable.Empty<TSubject>());
        }

        /// <summary>
        /// Keeps items whose Description is non-empty and either contains the filter text, ignoring
        /// case, or equals it, ignoring case and accents. For example, "Cafe" matches "café"
        /// through the second test. An empty filter matches every described item, because IndexOf
        /// finds it at 0.
        /// </summary>
        protected override Task<IEnumerable<TSubject>> InternalFilterAsync(CancellationToken searchCancellationToken, string filterTextParam) => Task.FromResult<IEnumerable<TSubject>>(cachedEntities.Where(x => !string.IsNullOrEmpty(x?.Description) && (x.Description.IndexOf(filterTextParam, 0, StringComparison.CurrentCultureIgnoreCase) != -1 || string.Compare(x.Description, filterTextParam, CultureInfo.CurrentCulture, CompareOptions.IgnoreCase | CompareOptions.IgnoreNonSpace) == 0)).ToList());
    }
}
