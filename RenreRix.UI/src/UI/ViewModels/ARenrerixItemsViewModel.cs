/*
 * Narrows the generic item-list base to this app's entities. The repository must support plain,
 * filtered and merge access. The editor view model is tied to the same entity and repository.
 */
using Ixdetix.ViewModels;
using MvvmCross.Logging;
using MvvmCross.Navigation;

namespace RenreRix.UI.ViewModels
{
    public abstract class ARenrerixItemsViewModel<TEntity, TRepository, TEditViewModel> : AItemsViewModel<TEntity, TRepository, TEditViewModel>
        where TEntity : Data.Entities.BaseEntity, new()
        where TRepository : class, Ixdetix.Data.IRepository<TEntity>, Ixdetix.Data.IFilterableRepository<TEntity>, Data.Repositories.IMergeRepository<TEntity>
        where TEditViewModel : AEditorViewModel<TEntity, TRepository>
    {
        /// <summary>
        /// Hands both services to the base unchanged and adds no state of its own.
        /// </summary>
        protected ARenrerixItemsViewModel(IMvxLogProvider logProvider, IMvxNavigationService navigationService) : base(logProvider, navigationService)
        {
        }
    }
}
