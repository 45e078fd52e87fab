/*
 * Offers a list to choose from. Prepare adds the given items to both the cache and the shown list.
 * SelectExistingCommand closes with the tapped item, and back closes with null, through the search
 * base.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using MvvmCross.Commands;
using MvvmCross.Logging;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;

namespace Ixdetix.ViewModels
{
    /// <summary>
    /// Picks one of the given items: it closes with the tapped item, or with null on back.
    /// </summary>
    public abstract class ASelectorViewModel<TSubject> : AItemsSearchViewModel<TSubject>, IMvxViewModel<IEnumerable<TSubject>, TSubject> where TSubject : class
    {
        private IMvxAsyncCommand<TSubject> selectExistingCommand;

        protected ASelectorViewModel(IMvxLogProvider logProvider, IMvxNavigationService navigationService) : base(logProvider, navigationService)
        {
        }

        /// <summary>
        /// MvvmCross navigation sets this source and completes it when Close hands back the result.
        /// </summary>
        public TaskCompletionSource<object> CloseCompletionSource { get; set; }

        public IMvxAsyncCommand<TSubject> SelectExistingCommand => selectExistingCommand ??= new MvxAsyncCommand<TSubject>(item => Close(this, item));

        public virtual void Prepare(IEnumerable<TSubject> parameter)
        {
            // Items are added, not replaced, and the shown list copies the cache so every item is
            // visible before any search.
            cachedEntities.AddRange(parameter);
            filteredEntities.AddRange(cachedEntities);
        }

        protected override Task ExecuteBackPressedCommandAsync() => Close(this, null);
    }
}
