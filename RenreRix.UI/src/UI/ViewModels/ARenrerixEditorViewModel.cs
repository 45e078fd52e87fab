using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Ixdetix.Data;
using Ixdetix.Forms.UiModels;
using Ixdetix.ViewModels;
using Ixdetix.ViewModels.Popups;
using MvvmCross;
using MvvmCross.Logging;
using MvvmCross.Navigation;
using RenreRix.Data.Entities;
using RenreRix.Data.ExCompliances;
using RenreRix.Data.Repositories;

namespace RenreRix.UI.ViewModels
{
    /// <summary>
    /// Editor of a stored entity with its attachment galleries: photos and files, GA and HAC
    /// drawings and competences. The galleries belong to the edited entity unless a subclass
    /// points them elsewhere.
    /// </summary>
    public abstract class ARenrerixEditorViewModel<TEntity, TRepository> : AEditorViewModel<TEntity, TRepository>
        where TEntity : BaseEntity, new()
        where TRepository : class, IRepository<TEntity>
    {
        private ValueSetProvider<TEntity> provider;

        protected ARenrerixEditorViewModel(IMvxLogProvider logProvider, IMvxNavigationService navigationService) : base(logProvider, navigationService)
        {
            Adapter = new PhotoAttachmentAdapterViewModel(logProvider, navigationService);
            GaAdapter = new GaDrawingAttachmentAdapterViewModel(logProvider, navigationService);
            HacAdapter = new HacDrawingAttachmentAdapterViewModel(logProvider, navigationService);
            CompetenceAdapter = new CompetenceAttachmentAdapterViewModel(logProvider, navigationService);
        }

        public AttachmentAdapterViewModel Adapter { get; }

        /// <summary>
        /// Adds the duplicate message when another stored row holds the entity's business key, shows
        /// the messages in one alert and tells whether there were none.
        /// </summary>
        protected async Task<bool> ShowValidationErrorsAsync(List<string> keys, BaseEntity stored)
        {
            if (stored != null && stored.Id != Entity.Id)
            {
                keys.Add(DuplicateErrorMessageId);
            }
            if (keys.Count > 0)
            {
                await ShowAlert(string.Join("\n", keys.Select(key => TextProvider.GetText(key))), true);
            }
            return keys.Count == 0;
        }

        public AttachmentAdapterViewModel GaAdapter { get; }

        public AttachmentAdapterViewModel HacAdapter { get; }

        public AttachmentAdapterViewModel CompetenceAdapter { get; }

        /// <summary>
        /// The date by which the edited entity is due.
        /// </summary>
        public abstract DateTime DueDate { get; }

        public ValueSetProvider<TEntity> Provider
        {
            get => provider;
            set => SetProperty(ref provider, value);
        }

        public override void Prepare(EditorViewModelViewModelParam<TEntity> parameter)
        {
            base.Prepare(parameter);
            // A new entity takes its Id now, so what its galleries add before the first save
            // belongs to it once it is stored.
            Entity.Id ??= Guid.NewGuid().ToString();
            Adapter.Entity = GaAdapter.Entity = HacAdapter.Entity = Entity;
        }

        /// <summary>
        /// Asks before the edits are dropped; yes puts the stored values back into a stored entity
        /// and hides the form, or closes the page of a new one.
        /// </summary>
        protected override async Task ExecuteCancelEntityFormCommand()
        {
            var answer = await NavigationService.Navigate<QuestionViewModel, QuestionViewModelParam, DialogButtonUiModel>(
                new QuestionViewModelParam { LocalizedQuestion = TextProvider.GetText("entity_cancel_edit_query") });
            if (!(answer?.Result ?? false))
            {
                return;
            }
            if (IsEditing)
            {
                using (var repository = Mvx.IoCProvider.Resolve<TRepository>())
                {
                    await ((IMergeRepository<TEntity>)repository).Revert(Entity);
                }
                await RaisePropertyChanged(nameof(Entity));
            }
            else
            {
                await this.Close(this, param.StateHolder);
                return;
            }
            await base.ExecuteCancelEntityFormCommand();
        }
    }
}
