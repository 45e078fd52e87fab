/*
 * Connects a repository to the search list. Initialize loads every entity into the cache through
 * ReloadAsync, which then repeats the current search. Searches with text go to the repository's
 * FilterAsync. Create, edit and delete pass through RunAsync, which uses state as a single-action
 * lock. Refresh is outside that lock, and after create and edit the list is reloaded from the
 * repository.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Ixdetix.Data;
using MvvmCross;
using MvvmCross.Commands;
using MvvmCross.Logging;
using MvvmCross.Navigation;

namespace Ixdetix.ViewModels
{
    /// <summary>
    /// A list of stored entities with search, refresh, create, edit and delete. Create and edit open
    /// TEditViewModel and reload the list once it closes. One action runs at a time: a tap while
    /// another runs is ignored.
    /// </summary>
    public abstract class AItemsViewModel<TEntity, TRepository, TEditViewModel> : AItemsSearchViewModel<TEntity>
        where TEntity : class, new()
        where TRepository : class, IRepository<TEntity>, IFilterableRepository<TEntity>
        where TEditViewModel : AEditorViewModel<TEntity, TRepository>
    {
        /// <summary>
        /// Idle means that no guarded action is running, and RunAsync sets it back when an action
        /// ends.
        /// </summary>
        protected ItemsViewModelState state;
        private IMvxAsyncCommand createCommand;
        private IMvxAsyncCommand<TEntity> editCommand;
        private IMvxAsyncCommand<TEntity> deleteCommand;
        private IMvxAsyncCommand refreshCommand;

        protected AItemsViewModel(IMvxLogProvider logProvider, IMvxNavigationService navigationService) : base(logProvider, navigationService)
        {
        }

        /// <summary>
        /// How many entities a search shows at most.
        /// </summary>
        protected virtual int PageSize => 50;

        /// <summary>
        /// Comma-separated navigation properties loaded with the entities.
        /// </summary>
        protected virtual string IncludeProperties => string.Empty;

        /// <summary>
        /// Create and edit pass no error key to RunAsync, unlike delete, which passes
        /// "general_error_delete".
        /// </summary>
        public IMvxAsyncCommand CreateCommand => createCommand ??= new MvxAsyncCommand(() => RunAsync(ItemsViewModelState.Creating, TryExecuteCreateCommand));

        public IMvxAsyncCommand<TEntity> EditCommand => editCommand ??= new MvxAsyncCommand<TEntity>(entity => RunAsync(ItemsViewModelState.Editing, () => TryExecuteEditCommand(entity)));

        public IMvxAsyncCommand<TEntity> DeleteCommand => deleteCommand ??= new MvxAsyncCommand<TEntity>(ExecuteDeleteCommand);

        public IMvxAsyncCommand RefreshCommand => refreshCommand ??= new MvxAsyncCommand(ExecuteRefreshCommand);

        public override async Task Initialize()
        {
            await base.Initialize();
            await ReloadAsync();
        }

        protected virtual Task ExecuteRefreshCommand() => ReloadAsync();

        protected virtual async Task ReloadAsync()
        {
            try
            {
                IsBusy = true;
                using (var repository = Mvx.IoCProvider.Resolve<TRepository>())
                {
                    // The whole table is loaded with IncludeProperties. PageSize limits only the
                    // filtered searches.
                    var freshEntities = await repository.GetAsync(includeProperties: IncludeProperties);
                    cachedEntities.Clear();
                    cachedEntities.AddRange(freshEntities);

                    // The current filter is applied again, so FilteredItems matches the new cache.
                    // With an empty FilterText it shows every entity.
                    await ExecuteSearchCommandAsync(FilterText);
                }
            }
            catch (Exception ex)
            {
                Logger.TrackError(ex);
                await ShowAlertWithKey("general_error_list_refresh", true);
            }
            finally
            {
                IsBusy = false;
            }
        }

        protected override async Task<IEnumerable<TEntity>> InternalFilterAsync(CancellationToken searchCancellationToken, string filterTextParam)
        {
            using (var repository = Mvx.IoCProvider.Resolve<TRepository>())
            {
                // Passes 0 and PageSize together with the search token, so a newer search can
                // cancel the repository query.
                return await repository.FilterAsync(filterTextParam, 0, PageSize, searchCancellationToken);
            }
        }

        protected virtual EditorViewModelViewModelParam<TEntity> CreateEditorParameter() => new EditorViewModelViewModelParam<TEntity>();

        protected virtual async Task TryExecuteCreateCommand()
        {
            // The navigation with a result is awaited until the editor closes, so state stays set
            // to Creating for the whole visit and other guarded taps are ignored.
            await NavigationService.Navigate<TEditViewModel, EditorViewModelViewModelParam<TEntity>, SimpleStateHolder>(CreateEditorParameter());
            // Reloads after every close, even when the editor saved nothing.
            await ExecuteRefreshCommand();
        }

        protected virtual async Task TryExecuteEditCommand(TEntity entity)
        {
            var parameter = CreateEditorParameter();
            // Passing the entity makes the editor's IsEditing true, so the editor updates this
            // entity rather than inserting one.
            parameter.Data = entity;
            await NavigationService.Navigate<TEditViewModel, EditorViewModelViewModelParam<TEntity>, SimpleStateHolder>(parameter);
            await ExecuteRefreshCommand();
        }

        protected virtual Task ExecuteDeleteCommand(TEntity entity) => RunAsync(ItemsViewModelState.Deleting, () => TryExecuteDeleteCommand(entity), "general_error_delete");

        protected virtual async Task TryExecuteDeleteCommand(TEntity entity)
        {
            using (var repository = Mvx.IoCProvider.Resolve<TRepository>())
            {
                await repository.DeleteAsync(entity);
            }
            // After a successful delete the entity is removed from both lists without a reload. A
            // failed delete leaves the lists as they were.
            DeleteFromUi(entity);
        }

        protected void DeleteFromUi(TEntity entity)
        {
            cachedEntities.Remove(entity);
            filteredEntities.Remove(entity);
        }

        private async Task RunAsync(ItemsViewModelState action, Func<Task> run, string errorKey = null)
        {
            // A tap that arrives while another guarded action runs is dropped without any message.
            if (state != ItemsViewModelState.Idle)
            {
                return;
            }

            try
            {
                state = action;
                await run();
            }
            catch (Exception ex)
            {
                Logger.TrackError(ex);
                await ShowAlertWithKey(errorKey, true);
            }
            finally
            {
                // Resetting in finally means a failed action does not leave the commands locked.
                state = ItemsViewModelState.Idle;
            }
        }
    }
}
