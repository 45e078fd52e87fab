/*
 * A base view model for editing a single entity. Prepare chooses the entity, and IsEditing, which
 * reads the same parameter, later decides between update and insert. SaveCommand runs
 * ExecuteSaveCommandAsync, which handles the busy flag and errors around
 * TryExecuteSaveCommandAsync; that method validates first and then writes through a repository
 * resolved for the call. Subclasses hook in through InitializeEntity,
 * ValidateShowValidationErrorsAsync and Entity_PropertyChanged. EntityFormShown is opened by
 * ShowEntityFormCommand and closed by cancel or by a successful save.
 */
using System;
using System.ComponentModel;
using System.Threading.Tasks;
using Ixdetix.Data;
using MvvmCross;
using MvvmCross.Commands;
using MvvmCross.Logging;
using MvvmCross.Navigation;
using RenreRix.UI.Exceptions;

namespace Ixdetix.ViewModels
{
    /// <summary>
    /// Edits one stored entity: the given one, or a new one from InitializeEntity. Save inserts or
    /// updates it; a failed validation (ValidationErrorException) has shown its errors already.
    /// </summary>
    public abstract class AEditorViewModel<TEntity, TRepository> : ViewModelBase<EditorViewModelViewModelParam<TEntity>, SimpleStateHolder>
        where TEntity : class, new()
        where TRepository : class, IRepository<TEntity>
    {
        protected EditorViewModelViewModelParam<TEntity> param;
        private TEntity entity;
        private string title;
        private string saveTitle;
        private bool entityFormShown;
        private IMvxAsyncCommand saveCommand;
        private IMvxAsyncCommand cancelEntityFormCommand;
        private IMvxCommand showEntityFormCommand;

        protected AEditorViewModel(IMvxLogProvider logProvider, IMvxNavigationService navigationService) : base(logProvider, navigationService)
        {
        }

        public TEntity Entity
        {
            get => entity;
            set
            {
                // The handler is removed before SetProperty replaces the field, since afterwards
                // the old entity can no longer be reached. Only the current entity then reports
                // changes to Entity_PropertyChanged.
                if (entity is INotifyPropertyChanged oldEntity)
                {
                    oldEntity.PropertyChanged -= Entity_PropertyChanged;
                }
                SetProperty(ref entity, value);
                if (entity is INotifyPropertyChanged newEntity)
                {
                    newEntity.PropertyChanged += Entity_PropertyChanged;
                }
            }
        }

        /// <summary>
        /// True when an existing entity was given to edit.
        /// </summary>
        public virtual bool IsEditing => param?.Data != null;

        public string Title
        {
            get => title;
            set => SetProperty(ref title, value);
        }

        public string SaveTitle
        {
            get => saveTitle;
            set => SetProperty(ref saveTitle, value);
        }

        public bool EntityFormShown
        {
            get => entityFormShown;
            set => SetProperty(ref entityFormShown, value);
        }

        /// <summary>
        /// Each command is created on first access and the same instance is returned afterwards.
        /// </summary>
        public IMvxAsyncCommand SaveCommand => saveCommand ??= new MvxAsyncCommand(ExecuteSaveCommandAsync);

        public IMvxAsyncCommand CancelEntityFormCommand => cancelEntityFormCommand ??= new MvxAsyncCommand(ExecuteCancelEntityFormCommand);

        public IMvxCommand ShowEntityFormCommand => showEntityFormCommand ??= new MvxCommand(() => EntityFormShown = true);

        /// <summary>
        /// Text key shown when the entity clashes with a stored one.
        /// </summary>
        protected virtual string DuplicateErrorMessageId => null;

        public override void Prepare(EditorViewModelViewModelParam<TEntity> parameter)
        {
            param = parameter;
            // A parameter without Data yields a fresh entity from InitializeEntity. IsEditing is
            // then false, so saving inserts.
            Entity = parameter.Data ?? InitializeEntity();
        }

        protected virtual TEntity InitializeEntity() => new TEntity();

        protected virtual Task ReloadAsync() => Task.CompletedTask;

        protected virtual async Task ExecuteSaveCommandAsync()
        {
            try
            {
                IsBusy = true;
                // A ValidationErrorException is caught and ignored, because its errors were shown
                // already. The form then stays open, since the next line is skipped.
                await TryExecuteSaveCommandAsync();
                EntityFormShown = false;
            }
            catch (ValidationErrorException)
            {
            }
            catch (Exception ex)
            {
                // Every other failure is logged and shown as a general save alert, and the form
                // stays open.
                Logger.TrackError(ex);
                await ShowAlertWithKey("general_error_save", true);
            }
            finally
            {
                IsBusy = false;
            }
        }

        protected virtual async Task TryExecuteSaveCommandAsync()
        {
            // Failing validation throws instead of returning, so the caller skips hiding the form.
            if (!await ValidateShowValidationErrorsAsync())
            {
                throw new ValidationErrorException();
            }
            using (var repository = Mvx.IoCProvider.Resolve<TRepository>())
            {
                // The choice follows the given parameter and not the entity's own state.
                if (IsEditing)
                {
                    await repository.UpdateAsync(Entity);
                }
                else
                {
                    await repository.InsertAsync(Entity);
                }
            }
        }

        protected virtual Task<bool> ValidateShowValidationErrorsAsync() => Task.FromResult(true);

        /// <summary>
        /// Cancel only hides the form. Changes already made to Entity are not undone.
        /// </summary>
        protected virtual Task ExecuteCancelEntityFormCommand()
        {
            EntityFormShown = false;
            return Task.CompletedTask;
        }

        protected virtual void Entity_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
        }
    }
}
