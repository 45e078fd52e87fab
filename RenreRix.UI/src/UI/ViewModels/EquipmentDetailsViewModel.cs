/*
 * Prepare reads the project, workpack and parent equipment from the parameter, then calls the base
 * prepare. After that it points the GA and HAC galleries at the workpack in read-only mode.
 * Initialize loads the sub-equipment, inspection and question child screens only for an existing
 * equipment. A new one gets them after its first save, which sets a local editing flag. Saving
 * validates against duplicates, updates the inspections' copy of the equipment and then shows
 * warnings that do not block the save.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Ixdetix.Forms.UiModels;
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
using RenreRix.UI.Services.Interfaces;
using RenreRix.UI.UiModels;
using RenreRix.UI.ViewModels.Popups;

namespace RenreRix.UI.ViewModels
{
    /// <summary>
    /// An equipment of a workpack (or a sub-equipment of an equipment): its form with the Ex pick
    /// lists, its sub-equipment, inspections and custom questions. The GA and HAC galleries show
    /// the workpack's drawings. A new equipment opens with its form; its first save inserts it
    /// and turns the page into edit mode.
    /// </summary>
    public class EquipmentDetailsViewModel : ARenrerixEditorViewModel<Equipment, IEquipmentRepository>
    {
        /// <summary>
        /// Filled from the parameter; all three stay null when the parameter is not an
        /// EquipmentViewModelParam.
        /// </summary>
        private Project project;
        private Workpack workpack;
        private Equipment parentEquipment;
        /// <summary>
        /// Set after a new equipment's first save, and OR-ed with the base flag, which this class
        /// never changes.
        /// </summary>
        private bool isEditing;
        private IMvxAsyncCommand<string> selectExistingValueCommand;
        private IMvxAsyncCommand<string> infoImageCommand;
        private IMvxAsyncCommand scanBarcodeCommand;
        private IMvxAsyncCommand moveCommand;

        public EquipmentDetailsViewModel(IMvxLogProvider logProvider, IMvxNavigationService navigationService)
            : base(logProvider, navigationService)
        {
            // The child screens are built once and prepared later by PrepareChildrenAsync.
            SubEquipmentsViewModel = Mvx.IoCProvider.IoCConstruct<EquipmentsViewModel>();
            InspectionsViewModel = Mvx.IoCProvider.IoCConstruct<InspectionsViewModel>();
            InspectionQuestionsViewModel = Mvx.IoCProvider.IoCConstruct<InspectionQuestionsViewModel>();
        }

        public override string Name => nameof(EquipmentDetailsViewModel);

        public override bool IsEditing => base.IsEditing || isEditing;

        /// <summary>
        /// Without a workpack the due date is today.
        /// </summary>
        public override DateTime DueDate => workpack?.DueDate ?? DateTime.Today;

        public string DueDateLabel => $"{TextProvider.GetText("equipment_duedate")}: {DueDate:d}";

        public OverdueState OverdueState => DueDate.GetOverdueState();

        public EquipmentsViewModel SubEquipmentsViewModel { get; }

        public InspectionsViewModel InspectionsViewModel { get; }

        public InspectionQuestionsViewModel InspectionQuestionsViewModel { get; }

        public IMvxAsyncCommand<string> SelectExistingValueCommand => selectExistingValueCommand ??= new MvxAsyncCommand<string>(ExecuteSelectExistingValueCommandAsync);

        public IMvxAsyncCommand<string> InfoImageCommand => infoImageCommand ??= new MvxAsyncCommand<string>(key =>
            NavigationService.Navigate<InformationViewModel, InformationViewModelParam, bool>(new InformationViewModelParam { Lines = new[] { TextProvider.GetText(key) } }));

        public IMvxAsyncCommand ScanBarcodeCommand => scanBarcodeCommand ??= new MvxAsyncCommand(async () =>
        {
            var code = await Mvx.IoCProvider.Resolve<IBarcodeScannerService>().ScanAsync();
            // A null or empty scan keeps the current value.
            if (!string.IsNullOrEmpty(code))
            {
                Entity.BarcodeOrRfid = code;
            }
        });

        /// <summary>
        /// Moves a sub-equipment up to the workpack level.
        /// </summary>
        public IMvxAsyncCommand MoveCommand => moveCommand ??= new MvxAsyncCommand(ExecuteMoveCommandAsync, () => IsEditing && Entity.ParentId != workpack?.Id);

        protected override string DuplicateErrorMessageId => "entity_validation_error_equipment_id_duplicated";

        public override void Prepare(EditorViewModelViewModelParam<Equipment> parameter)
        {
            // as gives null for a plain editor parameter, and the three fields below then stay
            // null.
            var equipmentParameter = parameter as EquipmentViewModelParam;
            project = equipmentParameter?.Project;
            workpack = equipmentParameter?.Workpack;
            parentEquipment = equipmentParameter?.ParentEquipment;
            // Runs after the fields are set, so they already hold their values while the base
            // prepare runs.
            base.Prepare(parameter);
            // Built after base.Prepare because it needs the prepared entity.
            Provider = new EquipmentValueSetProvider(Entity, workpack);
            // This overrides the base prepare, which pointed these galleries at the equipment, so
            // they show the workpack's drawings instead.
            GaAdapter.Entity = HacAdapter.Entity = workpack;
            GaAdapter.IsReadonly = HacAdapter.IsReadonly = true;
            // A new equipment opens with the form shown; an existing one opens with the form
            // hidden.
            EntityFormShown = !IsEditing;
            SetTitles();
        }

        /// <summary>
        /// A sub-equipment goes under its parent equipment and a top-level one under the workpack.
        /// With neither, ParentId is null.
        /// </summary>
        protected override Equipment InitializeEntity() => new Equipment { ParentId = parentEquipment?.Id ?? workpack?.Id };

        public override async Task Initialize()
        {
            await base.Initialize();
            if (IsEditing)
            {
                await PrepareChildrenAsync();
            }
        }

        protected override async Task<bool> ValidateShowValidationErrorsAsync()
        {
            // The entity's own error keys; ShowValidationErrorsAsync adds the duplicate key when
            // another stored equipment matches.
            var errors = Entity.GetValidationErrorsLocalizationKeys().ToList();
            using (var repository = Mvx.IoCProvider.Resolve<IEquipmentRepository>())
            {
                return await ShowValidationErrorsAsync(errors, await repository.GetMergableEntityAsync(Entity));
            }
        }

        protected override async Task TryExecuteSaveCommandAsync()
        {
            // Read before saving, so the branch below knows whether this save inserted the
            // equipment.
            var inserting = !IsEditing;
            await base.TryExecuteSaveCommandAsync();
            // The inspections keep a copy of the equipment: it follows the edit.
            await Entity.UpdateInspectionsForEquipmentAsync();
            // Warnings do not stop the save; they appear after it in one alert, one line per key.
            var warnings = Entity.GetValidationWarningsLocalizationKeys(workpack).ToList();
            if (!Entity.CheckExIndustry(workpack))
            {
                warnings.Add("equipment_warning_exindustry_incompatible");
            }
            if (!Entity.CheckEpl())
            {
                warnings.Add("entity_validation_warning_epl");
            }
            if (warnings.Count > 0)
            {
                await ShowAlert(string.Join("\n", warnings.Select(key => TextProvider.GetText(key))));
            }
            ShowSoftNotificationWithKey("equipment_save_completed");
            // After the first insert the page switches to edit mode: it sets the flag, changes the
            // save label, notifies bindings, re-checks MoveCommand and loads the child screens.
            if (inserting)
            {
                isEditing = true;
                SetTitles();
                await RaisePropertyChanged(nameof(IsEditing));
                MoveCommand.RaiseCanExecuteChanged();
                await PrepareChildrenAsync();
            }
        }

        private void SetTitles()
        {
            // The title shows the equipment's MergeId.
            Title = string.Format(TextProvider.GetText("equipment_title_format"), Entity.MergeId);
            SaveTitle = TextProvider.GetText(IsEditing ? "general_equipment_save_edit" : "general_equipment_save_new");
        }

        private async Task PrepareChildrenAsync()
        {
            // The children get this equipment as their parent or subject, so sub-equipment created
            // there go under it.
            SubEquipmentsViewModel.Prepare(new EquipmentViewModelParam { Project = project, Workpack = workpack, ParentEquipment = Entity });
            InspectionsViewModel.Prepare(new InspectionViewModelParam { Project = project, Workpack = workpack, Equipment = Entity });
            InspectionQuestionsViewModel.Prepare(Entity);
            await SubEquipmentsViewModel.Initialize();
            await InspectionsViewModel.Initialize();
            await InspectionQuestionsViewModel.Initialize();
        }

        private async Task ExecuteMoveCommandAsync()
        {
            var answer = await NavigationService.Navigate<QuestionViewModel, QuestionViewModelParam, DialogButtonUiModel>(
                new QuestionViewModelParam { LocalizedQuestion = TextProvider.GetText("equipment_details_move_to_root") });
            if (!(answer?.Result ?? false))
            {
                return;
            }

            // The move is written to the store at once, apart from the form's save.
            Entity.ParentId = workpack.Id;
            using (var repository = Mvx.IoCProvider.Resolve<IEquipmentRepository>())
            {
                await repository.UpdateAsync(Entity);
            }
            // ParentId now equals the workpack id, so CanExecute turns false and the command is
            // disabled.
            MoveCommand.RaiseCanExecuteChanged();
            ShowSoftNotificationWithKey("equipment_details_move_to_root_success");
        }

        /// <summary>
        /// Picks the equipment description or protection technique from the Ex lists that fit the
        /// equipment, or an existing value of a text field.
        /// </summary>
        private async Task ExecuteSelectExistingValueCommandAsync(string key)
        {
            IEnumerable<SelectableTextUiModel<string>> items;
            switch (key)
            {
                case ConstantKeys.EquipmentDescriptionKey:
                    // The stored value is Category.Type, so category C and type T give "C.T".
                    items = Provider.GetEquipmentDescriptions().Select(x => new SelectableTextUiModel<string> { Data = $"{Entity.EquipmentDescriptionCategory}.{x.EquipmentDescriptionType}", Description = x.ToString() });
                    break;
                case ConstantKeys.ProtectionTechniqueKey:
                    // The stored value is Area.ProtectionType; line breaks in the label become
                    // spaces so it fits one row.
                    items = Provider.GetProtections().Select(x => new SelectableTextUiModel<string> { Data = $"{x.Area}.{x.ProtectionType}", Description = x.ToString().Replace("\n", " ") });
                    break;
                default:
                    // Any other key offers the values already stored for that field.
                    using (var repository = Mvx.IoCProvider.Resolve<IEquipmentRepository>())
                    {
                        items = (await repository.GetPropertyValuesAsync(key)).Select(x => new SelectableTextUiModel<string> { Data = x, Description = x });
                    }
                    break;
            }

            // Only a string-typed choice is applied; null or any other result changes nothing.
            if (await NavigationService.Navigate<TextSelectorViewModel, IEnumerable<SelectableTextUiModel>, SelectableTextUiModel>(items.ToList()) is SelectableTextUiModel<string> choice)
            {
                // Reflection writes into the property named by key, so each key that reaches this
                // line must name a writable string property of Equipment.
                typeof(Equipment).GetProperty(key).SetValue(Entity, choice.Data);
            }
        }
    }
}
