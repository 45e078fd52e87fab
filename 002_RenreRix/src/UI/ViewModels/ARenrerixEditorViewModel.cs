using System;
using Ixdetix.Data;
using Ixdetix.ViewModels;
using MvvmCross.Logging;
using MvvmCross.Navigation;
using RenreRix.Data.Entities;
using RenreRix.Data.ExCompliances;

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
            Adapter.Entity = GaAdapter.Entity = HacAdapter.Entity = Entity;
        }
    }
}
