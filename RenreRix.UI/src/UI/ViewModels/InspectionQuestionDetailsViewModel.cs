/*
 * Edits one custom inspection question owned by an equipment, workpack or project. Prepare takes
 * the owner from a typed parameter. Initialize creates a new question for that owner, with a group
 * header chosen by the owner's type, or keeps the loaded question, and sets the save button title.
 * Saving validates, inserts or updates, closes the view and then shows a notification.
 */
using System.Threading.Tasks;
using System;
using System.Linq;
using Ixdetix;
using Ixdetix.Data;
using Ixdetix.ViewModels;
using RenreRix.UI.Exceptions;
using MvvmCross;
using MvvmCross.Navigation;
using MvvmCross.Logging;
using RenreRix.Data.Entities;
using RenreRix.Data.Repositories;

namespace RenreRix.UI.ViewModels
{
    /// <summary>
    /// Prepare casts the parameter with "as", so passing a plain EditorViewModelViewModelParam
    /// makes it throw a NullReferenceException when it reads ParentEntity.
    /// </summary>
    public class InspectionQuestionDetailsViewModelViewModelParam<TEntity> : EditorViewModelViewModelParam<TEntity>
    {
        public BaseEntity ParentEntity { get; set; }
    }

    public class InspectionQuestionDetailsViewModel : ARenrerixEditorViewModel<InspectionQuestion, IInspectionQuestionRepository>
    {
        /// <summary>
        /// Turns true after the first insert, so the view reports editing and a repeated save
        /// updates instead of inserting the question twice.
        /// </summary>
        private bool isEditing;


        public InspectionQuestionDetailsViewModel(IMvxLogProvider logProvider, IMvxNavigationService navigationService) : base(logProvider, navigationService)
        {
        }

        private BaseEntity ParentEntity;

        public override void Prepare(EditorViewModelViewModelParam<InspectionQuestion> parameter)
        {
            ParentEntity = (parameter as InspectionQuestionDetailsViewModelViewModelParam<InspectionQuestion>)
                .ParentEntity;
            base.Prepare(parameter);
        }

        public override async Task Initialize()
        {
            if (!this.IsEditing)
            {
                // The new question's owner is the parent's Id. An owner of any type other than the
                // three below leaves QuestionGroupHeader unset.
                this.Entity = new InspectionQuestion {ParentId = ParentEntity.Id};
                if (this.ParentEntity is Equipment)
                {
                    this.Entity.QuestionGroupHeader =
                        TextProvider.GetText("inspection_question_custom_group_header_equipment");
                }
                else if (this.ParentEntity is Workpack)
                {
                    this.Entity.QuestionGroupHeader =
                        TextProvider.GetText("inspection_question_custom_group_header_workpack");
                }
                else if (this.ParentEntity is Project)
                {
                    this.Entity.QuestionGroupHeader =
                        TextProvider.GetText("inspection_question_custom_group_header_project");
                }

                this.SaveTitle = TextProvider.GetText("general_inspection_question_save_new");
            }
            else
            {
                this.SaveTitle = TextProvider.GetText("general_inspection_question_save_edit");
            }

            // The change notification is raised before base.Initialize, so bindings see the new
            // Entity and SaveTitle.
            await this.RaiseAllPropertiesChanged();
            await base.Initialize();
        }

        public override string Name => "InspectionQuestionDetailsViewModel";

        public override bool IsEditing => base.IsEditing || this.isEditing;
        
        public override DateTime DueDate => DateTime.Now;

        protected override async Task ExecuteCancelEntityFormCommand()
        {
            await this.Close(this, this.param.StateHolder);
        }

        protected override async Task TryExecuteSaveCommandAsync()
        {
            if (!await ValidateShowValidationErrorsAsync())
            {
                // Failing validation throws rather than returning, so nothing is stored, the view
                // stays open and no notification is shown.
                throw new ValidationErrorException();
            }
            using (var repository = Mvx.IoCProvider.Resolve<IInspectionQuestionRepository>())
            {
                if (this.IsEditing)
                {
                    await repository.UpdateAsync(this.Entity);
                }
                else
                {
                    await repository.InsertAsync(this.Entity);
                    // The editing flag and title are updated before Close, so the view shows the
                    // edit state if it is still bound.
                    this.isEditing = true;
                    this.SaveTitle = TextProvider.GetText("general_inspection_question_save_edit");
                    await this.RaisePropertyChanged(nameof(this.IsEditing));
                }

                await this.Close(this, this.param.StateHolder);

            }

            // Runs only after a successful store and close.
            ShowSoftNotificationWithKey("inspection_question_save_completed");            
        }

        protected override string DuplicateErrorMessageId => "entity_validation_error_question_duplicated";

        /// <summary>
        /// Shows a missing question text, or else the same question stored for the same owner.
        /// </summary>
        protected override async Task<bool> ValidateShowValidationErrorsAsync()
        {
            var keys = Entity.GetValidationErrorsLocalizationKeys().ToList();
            using (var repository = Mvx.IoCProvider.Resolve<IInspectionQuestionRepository>())
            {
                // The duplicate lookup runs only when the question has no field errors. For
                // example, a missing text gives a non-empty key list, skips the query and passes
                // null.
                return await ShowValidationErrorsAsync(keys, keys.Count == 0 ? await repository.GetMergableEntityAsync(Entity) : null);
            }
        }

    }
}
