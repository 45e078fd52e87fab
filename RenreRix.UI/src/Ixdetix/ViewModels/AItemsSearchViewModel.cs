/*
 * Base of the searchable lists. SearchCommand runs ExecuteSearchCommandAsync, which asks
 * InternalFilterAsync for matches under a fresh cancellation token and then replaces the contents
 * of FilteredItems. Subclasses fill cachedEntities and override InternalFilterAsync, which by
 * default returns every cached item.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using MvvmCross.Commands;
using MvvmCross.Logging;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;

namespace Ixdetix.ViewModels
{
    /// <summary>
    /// A list with a text search: cachedEntities holds every item, FilteredItems the ones shown.
    /// A new search cancels the one still running; an empty text shows every item.
    /// </summary>
    public abstract class AItemsSearchViewModel<TSubject> : ViewModelBase where TSubject : class
    {
        protected List<TSubject> cachedEntities = new List<TSubject>();
        protected MvxObservableCollection<TSubject> filteredEntities = new MvxObservableCollection<TSubject>();
        private CancellationTokenSource searchCancellation;
        private IMvxAsyncCommand<string> searchCommand;
        private string filterText;
        private TSubject selectedItem;

        protected AItemsSearchViewModel(IMvxLogProvider logProvider, IMvxNavigationService navigationService) : base(logProvider, navigationService)
        {
            // HasItems reads cachedEntities, which raises no events, so the change notice is sent
            // whenever FilteredItems changes, as it does on each search after the cache is
            // refilled.
            filteredEntities.CollectionChanged += (s, e) => RaisePropertyChanged(nameof(HasItems));
        }

        public MvxObservableCollection<TSubject> FilteredItems => filteredEntities;

        /// <summary>
        /// Whether the list holds any items before the search filters them.
        /// </summary>
        public virtual bool HasItems => cachedEntities.Count > 0;

        public string FilterText
        {
            get => filterText;
            set => SetProperty(ref filterText, value);
        }

        public TSubject SelectedItem
        {
            get => selectedItem;
            set => SetProperty(ref selectedItem, value);
        }

        public IMvxAsyncCommand<string> SearchCommand => searchCommand ??= new MvxAsyncCommand<string>(ExecuteSearchCommandAsync);

        protected async Task ExecuteSearchCommandAsync(string filterTextParam)
        {
            // The token is copied to a local, so a later search that replaces the field does not
            // change this search's check.
            searchCancellation?.Cancel();
            searchCancellation = new CancellationTokenSource();
            var token = searchCancellation.Token;

            // An OperationCanceledException from a cancelled filter ends the search quietly, while
            // any other error is logged and shown as an alert.
            try
            {
                // A null or empty text skips InternalFilterAsync and shows the cached list itself.
                var items = string.IsNullOrEmpty(filterTextParam) ? cachedEntities : await InternalFilterAsync(token, filterTextParam);
                // A newer search has started in the meantime. If "a" finishes after "ab", the
                // results for "a" are dropped so they do not overwrite the newer list.
                if (token.IsCancellationRequested)
                {
                    return;
                }

                filteredEntities.Clear();
                filteredEntities.AddRange(items);
            }
            catch (OperationCanceledException)
            {
            }
            catch (Exception ex)
            {
                Logger.TrackError(ex);
                await ShowAlertWithKey("general_error_search", true);
            }
        }

        protected virtual Task<IEnumerable<TSubject>> InternalFilterAsync(CancellationToken searchCancellationToken, string filterTextParam) => Task.FromResult<IEnumerable<TSubject>>(cachedEntities);
    }
}
