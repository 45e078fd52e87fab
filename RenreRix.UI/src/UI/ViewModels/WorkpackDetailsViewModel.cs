/*
 * Edits one workpack and hosts two child view models, the equipment list and the inspection
 * questions. The constructor builds both, but they are prepared only once the workpack is stored:
 * in Initialize when an existing workpack is edited, or right after the first save of a new one.
 * Prepare takes the project from the parameter, lets the base class set Entity, then builds the
 * value-set provider and the titles from it. Saving validates against a mergeable match from the
 * repository, then refreshes the computed labels and the children. The pick-list command sets
 * either an equipment view option or an existing value of a workpack property.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Ixdetix.ViewModels;
using Ixdetix.ViewModels.Popups;
using MvvmCross;
using MvvmCross.Commands;
using MvvmCross.Logging;
using MvvmCross.Navigation;
using RenreRix.Data;
using RenreRix.Data.Entities;
using RenreRix.Data.ExCompliances;
using RenreRix.Data.Repositories;
using RenreRix.Data.Services;
using RenreRix.UI.Extensions;
using RenreRix.UI.UiModels;
using RenreRix.UI.ViewModels.Popups;

namespace RenreRix.UI.ViewModels
{
    /// <summary>
    /// A workpack of a project: its form, custom questions and equipment. A new workpack opens
    /// with its form; its first save inserts it and turns the page into edit mode.
    /// </summary>
    public class WorkpackDetailsViewModel : ARenrerixEditorViewModel<Workpack, IWorkpackRepository>
    {
        private Project project;
        /// <summary>
        /// Set after the first save of a new workpack. Together with base.IsEditing it makes
        /// IsEditing true from then on.
        /// </summary>
        private bool isEditing;
        private IMvxAsyncCommand<string> selectExistingValueCommand;
        private IMvxAsyncCommand<string> infoImageCommand;

        public WorkpackDetailsViewModel(IMvxLogProvider logProvider, IMvxNavigationService navigationService)
            : base(logProvider, navigationService)
        {
            EquipmentsViewModel = Mvx.IoCProvider.IoCConstruct<EquipmentsViewModel>();
            InspectionQuestionsViewModel = Mvx.IoCProvider.IoCConstruct<InspectionQuestionsViewModel>();
        }

        public override string Name => nameof(WorkpackDetailsViewModel);

        /// <summary>
        /// A new workpack counts as edited once it has been inserted, even though the base class
        /// opened it as new.
        /// </summary>
        public override bool IsEditing => base.IsEditing || isEditing;

        public override DateTime DueDate => Entity.DueDate;

        /// <summary>
        /// OverdueState and AreaClassification are computed from Entity on each read, so the save
        /// raises a change for both.
        /// </summary>
        public OverdueState OverdueState => Entity.GetOverdueState();

        public string AreaClassification => $"{TextProvider.GetText("workpack_workpack_area_classification")}: {Entity.GetAreaClassification()}";

        public EquipmentsViewModel EquipmentsViewModel { get; }

        public InspectionQuestionsViewModel InspectionQuestionsViewModel { get; }

        public IMvxAsyncCommand<string> SelectExistingValueCommand => selectExistingValueCommand ??= new MvxAsyncCommand<string>(ExecuteSelectExistingValueCommandAsync);

        /// <summary>
        /// The key is a text key. Its localized text is shown as the single line of an information
        /// popup.
        /// </summary>
        public IMvxAsyncCommand<string> InfoImageCommand => infoImageCommand ??= new MvxAsyncCommand<string>(key =>
            NavigationService.Navigate<InformationViewModel, InformationViewModelParam, bool>(new InformationViewModelParam { Lines = new[] { TextProvider.GetText(key) } }));

        protected override string DuplicateErrorMessageId => "entity_validation_error_workpack_id_duplicated";

        public override void Prepare(EditorViewModelViewModelParam<Workpack> parameter)
        {
            // project is null when the parameter is not a WorkpackViewModelParam, and
            // InitializeEntity then gives a new workpack without a ParentId.
            project = (parameter as WorkpackViewModelParam)?.Project;
            base.Prepare(parameter);
            // The provider and the titles are built after base.Prepare, over the Entity it leaves.
            Provider = new WorkpackValueSetProvider(Entity);
            EntityFormShown = !IsEditing;
            SetTitles();
        }

        protected override Workpack InitializeEntity() => new Workpack { ParentId = project?.Id };

        public override async Task Initialize()
        {
            await base.Initialize();
            if (IsEditing)
            {
                // A new workpack has no stored id yet, so its children wait for the first save,
                // which prepares them.
                await PrepareChildrenAsync();
            }
        }

        public override void ViewAppeared()
        {
            base.ViewAppeared();
            // The equipment list appears after the page and disappears before it, in the same
            // order as the nesting.
            EquipmentsViewModel.ViewAppeared();
        }

        public override void ViewDisappeared()
        {
            EquipmentsViewModel.ViewDisappeared();
            base.ViewDisappeared();
        }

        protected override async Task<bool> ValidateShowValidationErrorsAsync()
        {
            // Local validation keys are gathered first. The repository then supplies any stored
            // workpack this one would merge with, and both go to the shared error display.
            var errors = Entity.GetValidationErrorsLocalizationKeys().ToList();
            using (var repository = Mvx.IoCProvider.Resolve<IWorkpackRepository>())
            {
                return await ShowValidationErrorsAsync(errors, await repository.GetMergableEntityAsync(Entity));
            }
        }

        protected override async Task TryExecuteSaveCommandAsync()
        {
            // Captured before the save, so only the save that inserts the workpack switches the
            // page to edit mode.
            var inserting = !IsEditing;
            await base.TryExecuteSaveCommandAsync();
            if (!Entity.IsAreaClassificationValid())
            {
                // An invalid area classification only warns after the save; it does not block it.
                await ShowAlertWithKey("entity_validation_warning_workpackareaclassification");
            }
            ShowSoftNotificationWithKey("workpack_save_completed");
            await RaisePropertyChanged(nameof(OverdueState));
            await RaisePropertyChanged(nameof(AreaClassification));
            if (inserting)
            {
                // The page stays on the stored workpack: later saves update it.
                isEditing = true;
                // The titles and IsEditing are raised again because the save button's text depends
                // on the mode.
                SetTitles();
                await RaisePropertyChanged(nameof(IsEditing));
                // Now that the workpack is stored, the children can load its equipment and
                // questions.
                await PrepareChildrenAsync();
            }
            // The equipment list's due-date label is raised last, because the form may have
            // changed the workpack's DueDate.
            await EquipmentsViewModel.RaisePropertyChanged(nameof(EquipmentsViewModel.DueDateLabel));
        }

        private void SetTitles()
        {
            // The title shows the workpack's MergeId in the workpack title format text.
            Title = string.Format(TextProvider.GetText("workpack_title_format"), Entity.MergeId);
            SaveTitle = TextProvider.GetText(IsEditing ? "general_workpack_save_edit" : "general_workpack_save_new");
        }

        private async Task PrepareChildrenAsync()
        {
            // Both children are prepared before either is initialized, and the equipment list gets
            // the project together with the workpack.
            EquipmentsViewModel.Prepare(new EquipmentViewModelParam { Project = project, Workpack = Entity });
            InspectionQuestionsViewModel.Prepare(Entity);
            await EquipmentsViewModel.Initialize();
            await InspectionQuestionsViewModel.Initialize();
        }

        /// <summary>
        /// The equipment list's filter and displayed column, or an existing value of a text field.
        /// </summary>
        private async Task ExecuteSelectExistingValueCommandAsync(string key)
        {
            // The two constant keys list enum options from the provider. Any other key is read as
            // a Workpack property name, and the repository supplies the values already stored for
            // that property.
            var localizer = Mvx.IoCProvider.Resolve<IEnumLocalizerService>();
            IEnumerable<object> values;
            switch (key)
            {
                case ConstantKeys.EquipmentFilterKey:
                    values = Provider.EquipmentFilterList.Cast<object>();
                    break;
                case ConstantKeys.DisplayColumnKey:
                    values = Provider.EquipmentDisplayColumnList.Cast<object>();
                    break;
                default:
                    using (var repository = Mvx.IoCProvider.Resolve<IWorkpackRepository>())
                    {
                        values = await repository.GetPropertyValuesAsync(key);
                    }
                    break;
            }

            // Enum values are shown through the localizer, and other values through ToString.
            var items = values.Select(x => new SelectableTextUiModel<object> { Data = x, Description = x is Enum ? localizer.Localize(x, null) : x.ToString() }).ToList();
            // A cancelled picker returns nothing of the generic model type, so the method ends and
            // nothing changes.
            if (!(await NavigationService.Navigate<TextSelectorViewModel, IEnumerable<SelectableTextUiModel>, SelectableTextUiModel>(items) is SelectableTextUiModel<object> choice))
            {
                return;
            }

            switch (key)
            {
                case ConstantKeys.EquipmentFilterKey:
                    EquipmentsViewModel.EquipmentFilter = (EquipmentFilterType)choice.Data;
                    break;
                case ConstantKeys.DisplayColumnKey:
                    EquipmentsViewModel.DisplayColumn = (EquipmentDisplayedColumnType)choice.Data;
                    break;
                default:
                    // The key must name a public Workpack property, and the chosen value must fit
                    // its type. If no such property exists, GetProperty returns null and SetValue
                    // throws.
                    typeof(Workpack).GetProperty(key).SetValue(Entity, choice.Data);
                    break;
            }
        }
    }
}
