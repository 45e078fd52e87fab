  /*
   * Runs an inspection of one piece of equipment, from its creation to its closing. Prepare takes
   * the equipment, workpack and project from the navigation parameter. Initialize then either
   * stores a new inspection with one answer per applicable question, or loads the equipment of an
   * existing inspection. ReloadAsync reads the stored answers back into Questions as group headers
   * followed by answer rows. Closing goes through ExecuteSaveCommandAsync, which computes the
   * overall result and leaves through the back handler; every save writes the answers before the
   * inspection itself.
   */
  using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Ixdetix;
using Ixdetix.Data;
using Ixdetix.Forms.UiModels;
using Ixdetix.ViewModels;
using Ixdetix.ViewModels.Popups;
using RenreRix.Data;
using RenreRix.Data.Azure.Entities;
using RenreRix.Data.ImportExport;
using RenreRix.Data.Entities;
using RenreRix.Data.ExCompliances;
using RenreRix.Data.Repositories;
using RenreRix.Data.RemoteServices;
using RenreRix.UI.Services.Interfaces;
using RenreRix.UI.UiModels;
using MvvmCross;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using MvvmCross.Logging;
using MvvmCross.ViewModels;
using Xamarin.Forms;
using Xamarin.Essentials;
using RenreRix.UI.Exceptions;

namespace RenreRix.UI.ViewModels
{
    public abstract class AInspectionViewModelBase : ARenrerixEditorViewModel<Inspection, IInspectionRepository>
    {
        /// <summary>
        /// Set once Initialize has stored a new inspection and its answers, so IsEditing turns true
        /// and every later save updates instead of inserting.
        /// </summary>
        private bool saved;
        private MvxObservableCollection<AInspectionUiModel> questions = new MvxObservableCollection<AInspectionUiModel>();
        private readonly ILicenseService licenseService;
        private readonly IProfileRemoteService profileRemoteService;

        protected Equipment equipment;
        protected Workpack workpack;
        protected Project project;

        private IMvxAsyncCommand itrPreviewCommand;
        private IMvxAsyncCommand<InspectionAnswer> showAllAttachmentsCommand;
        private IMvxAsyncCommand<InspectionAnswer> takePhotoCommand;

        protected AInspectionViewModelBase(IMvxLogProvider logProvider, IMvxNavigationService navigationService, ILicenseService licenseService, IProfileRemoteService profileRemoteService)
            : base(logProvider, navigationService)
        {
            this.licenseService = licenseService;
            this.profileRemoteService = profileRemoteService;
        }

        public override bool IsEditing => base.IsEditing || saved;

        public bool IsOpen => Entity.State != InspectionState.ClosedLocal;

        /// <summary>
        /// Falls back to today when Prepare received no workpack.
        /// </summary>
        public override DateTime DueDate => workpack?.DueDate ?? DateTime.Today;

        protected override string DuplicateErrorMessageId => "entity_validation_error_inspection_id_duplicated";

        public Equipment Equipment
        {
            get => equipment;
            set => SetProperty(ref equipment, value);
        }

        public IEnumerable<FaultCategoryType> FaultCategories { get; } = Enum.GetValues(typeof(FaultCategoryType)).Cast<FaultCategoryType>().ToList();

        public MvxObservableCollection<AInspectionUiModel> Questions
        {
            get => questions;
            set => SetProperty(ref questions, value);
        }

        /// <summary>
        /// Drops the group header rows and builds a new list on each access, so callers that read
        /// it several times scan Questions each time.
        /// </summary>
        public IEnumerable<InspectionUiModel> QuestionsOnly => Questions.OfType<InspectionUiModel>().ToList();

        /// <summary>
        /// Returns the first question still answered NotSet, or null when every question has an
        /// answer.
        /// </summary>
        public InspectionUiModel LastUnansweredQuestion => QuestionsOnly?.FirstOrDefault(x => x.InspectionAnswer.InspectionResult == InspectionResult.NotSet);

        /// <summary>
        /// Always the opposite of IsOpen.
        /// </summary>
        public bool IsReadonly => Entity.State == InspectionState.ClosedLocal;

        public IMvxAsyncCommand<InspectionAnswer> ShowAllAttachmentsCommand => showAllAttachmentsCommand ?? (showAllAttachmentsCommand = new MvxAsyncCommand<InspectionAnswer>(ExecuteShowAllAttachmentsCommandAsync));

        public IMvxAsyncCommand<InspectionAnswer> TakePhotoCommand => takePhotoCommand ?? (takePhotoCommand = new MvxAsyncCommand<InspectionAnswer>(ExecuteTakePhotoCommandAsync));


        public IMvxAsyncCommand ItrPreviewCommand => itrPreviewCommand ?? (itrPreviewCommand = new MvxAsyncCommand(ExecuteItrPreviewCommandAsync));



        /// <summary>
        /// InitializeEntity dereferences Equipment, so a parameter that is not an
        /// InspectionViewModelParam leaves Equipment null and creating a new inspection then fails
        /// there.
        /// </summary>
        public override void Prepare(EditorViewModelViewModelParam<Inspection> parameter)
        {
            if (parameter is InspectionViewModelParam inspectionViewModelParam)
            {
                Equipment = inspectionViewModelParam.Equipment;
                workpack = inspectionViewModelParam.Workpack;
                project = inspectionViewModelParam.Project;
            }

            base.Prepare(parameter);
        }


        public override async Task Initialize()
        {
            await base.Initialize();

            // At this point Questions is still empty, so the save writes no answers, and because
            // IsEditing is false the inspection itself is inserted. Its Id then serves as ParentId
            // for the answers below.
            if (!IsEditing)
            {
                await TryExecuteSaveCommandAsync().ConfigureAwait(false);

                using (var uow = Mvx.IoCProvider.Resolve<IUnitOfWork>())
                {
                    // The grade chosen when starting is kept on the equipment.
                    await uow.EquipmentRepository.UpdateAsync(Equipment).ConfigureAwait(false);
                    // The question lookup receives the equipment's parents along with the
                    // equipment, and each question it returns gets exactly one answer row.
                    IEnumerable<BaseEntity> parents =
                        await uow.GetParentsForEntityAsync(Equipment);
                    List<InspectionQuestion> questionList =
                        (await uow.InspectionQuestionRepository.GetForEquipmentAsync(Equipment, parents)
                            .ConfigureAwait(false)).ToList();
                    foreach (var question in questionList)
                    {
                        // The question is stored on the answer because ReloadAsync later groups
                        // answers by GetInspectionQuestion().QuestionGroupHeader.
                        var answer = new InspectionAnswer {ParentId = Entity.Id};
                        answer.SetInsectionQuestion(question);

                        await uow.InspectionAnswerRepository.InsertAsync(answer).ConfigureAwait(false);
                    }
                }

                saved = true;
            }
            else
            {
                // For an existing inspection, the equipment is read from the inspection and
                // replaces any equipment passed in Prepare.
                Equipment = await Entity.GetInspectionEquipmentAsync();
            }

            Adapter.Entity = Equipment;
            GaAdapter.Entity = HacAdapter.Entity = workpack;
            // Only Adapter, bound to the equipment, serves the photo and gallery commands; the
            // other three adapters are display-only.
            CompetenceAdapter.IsReadonly = GaAdapter.IsReadonly = HacAdapter.IsReadonly = true;

            // Must run after the answers are inserted, because it builds Questions from the stored
            // answers only.
            await ReloadAsync().ConfigureAwait(false);
        }

        protected override async Task ExecuteBackPressedCommandAsync()
        {
            if (Entity.State != InspectionState.ClosedLocal)
            {
                // A dismissed dialog yields null, which counts as "no", so the user stays on the
                // page and nothing is saved.
                if (!((await NavigationService
                        .Navigate<QuestionViewModel, QuestionViewModelParam, DialogButtonUiModel>(new QuestionViewModelParam
                        {
                            LocalizedQuestion = TextProvider.GetText("inspection_discard_query")
                        }))
                    ?.Result ?? false))
                {
                    return;
                }

            }

            // Calls the base save, not the override, so leaving does not start the close flow
            // again.
            await base.ExecuteSaveCommandAsync().ConfigureAwait(false);
            await base.ExecuteBackPressedCommandAsync().ConfigureAwait(false);
        }


        protected async Task ExecuteItrPreviewCommandAsync()
        {
            try
            {
                IsBusy = true;

                // The early return still passes through finally, so IsBusy is reset when offline.
                if (!CheckInternet(true)) return;
                
                using (var itrBuilderService = Mvx.IoCProvider.Resolve<IItrBuilderService>())
                {
                    // Both requests start before either is awaited, so the license check and the
                    // profile fetch run at the same time. Item3 of the license result decides
                    // whether a premium report is built.
                    var licenseTask = licenseService.CheckLicenseAsync().ConfigureAwait(false);
                    var userUpdateTask = profileRemoteService.GetProfileAsync().ConfigureAwait(false);

                    UserDetails userData = Settings.Instance.UserData;

                    bool premium = (await licenseTask).Item3;
                    userData = await userUpdateTask;

                    // The report is written to a file, and its path is handed to the system
                    // launcher to open.
                    var filename = await itrBuilderService.CreatePdfReportAsync(Entity, userData, premium).ConfigureAwait(false);
                    
                    await Launcher.OpenAsync(new OpenFileRequest { File = new ReadOnlyFile(filename) }).ConfigureAwait(false);
                }
            }
            catch (Exception exception)
            {
                Logger.TrackError(exception);
                await ShowAlertWithKey(null);
            }
            finally
            {
                IsBusy = false;
            }
        }

        private Task ExecuteShowAllAttachmentsCommandAsync(InspectionAnswer context)
        {
            return Adapter.ShowGalleryInContextAsync(context);
        }

        private Task ExecuteTakePhotoCommandAsync(InspectionAnswer context)
        {
            return Adapter.TakePhotoInContextAsync(context);
        }



        /// <summary>
        /// The inspection can be closed only when it is Created and every question has an
        /// answer other than NotSet. Otherwise the user sees the "cannot close" alert.
        /// </summary>
        protected override async Task ExecuteSaveCommandAsync()
        {
            // Inspections in any state other than Created are left untouched.
            if (Entity.State == InspectionState.Created)
            {
                if (QuestionsOnly?.All(x => x.InspectionAnswer.InspectionResult != InspectionResult.NotSet) ?? false)
                {
                    var confirmation = (await NavigationService
                                .Navigate<QuestionViewModel, QuestionViewModelParam, DialogButtonUiModel>(
                                    new QuestionViewModelParam
                                    {
                                        LocalizedQuestion = TextProvider.GetText("inspection_close")
                                    }).ConfigureAwait(false))
                            ?.Result;
                    
                    if (confirmation ?? false)
                    {
                        Entity.State = InspectionState.ClosedLocal;
                        Entity.AbandonedAnswerId = LastUnansweredQuestion?.InspectionAnswer?.Id;
                        // Any NotSet answer gives NotSet, otherwise any Failed gives Failed,
                        // otherwise the result is Ok. For example, 10 passes and 1 fail give
                        // Failed.
                        Entity.Result = QuestionsOnly?.Any(x => x.InspectionAnswer.InspectionResult == InspectionResult.NotSet) ?? false
                            ? InspectionResult.NotSet
                            : (QuestionsOnly?.Any(x => x.InspectionAnswer.InspectionResult == InspectionResult.Failed) ?? false ? InspectionResult.Failed : InspectionResult.Ok);
                        // Copies the result onto the equipment object in memory.
                        Equipment.ResultOfLastInspection = Entity.Result;
                        // The state is already ClosedLocal at this point, so the back handler skips
                        // its discard question and goes straight to saving and navigating.
                        await ExecuteBackPressedCommandAsync().ConfigureAwait(false);
                    }
                }
                else
                {
                    await ShowAlertWithKey("inspections_error_cannot_close");
                }
            }

        }

        /// <summary>
        /// Answers are written before the inspection; the order matters when the new inspection is
        /// first stored in Initialize.
        /// </summary>
        protected override async Task TryExecuteSaveCommandAsync()
        {
            await SaveAnswersAsync().ConfigureAwait(false);
            await SaveInspectionAsync().ConfigureAwait(false);

        }

        /// <summary>
        /// Always reports success, so validation never blocks a save of an inspection.
        /// </summary>
        protected override Task<bool> ValidateShowValidationErrorsAsync()
        {
            return Task.FromResult(true);
        }

        /// <summary>
        /// DataOrigin joins platform, app version and device type as "platform - version (type)".
        /// CreatedOn is in UTC.
        /// </summary>
        protected override Inspection InitializeEntity()
        {
            var entity = new Inspection
            {
                CreatedOn = DateTime.UtcNow, 
                DataOrigin = $"{DeviceInfo.Platform} - {Version} ({DeviceInfo.DeviceType})",
                ParentId = Equipment.Id,
                State = InspectionState.Created
                
            };
            entity.SetEquipment(Equipment); 
            return entity;
        }

        protected override async Task ReloadAsync()
        {
            try
            {
                IsBusy = true;

                await base.ReloadAsync().ConfigureAwait(false);
                // Questions is emptied first, so a failure after this line leaves the list empty.
                Questions.Clear();

                var answers = new List<InspectionAnswer>();
                using (var repo = Mvx.IoCProvider.Resolve<IInspectionAnswerRepository>())
                {
                    answers = (await repo.GetAsync(x => x.ParentId == Entity.Id).ConfigureAwait(false)).ToList();
                }

                // Counts groups, not rows, so the background alternates per group. For example,
                // groups A, B and C get transparent, tinted and transparent, and every row copies
                // its header's colour.
                var globalCounter = 0;
                var uiModels = new List<AInspectionUiModel>();
                // GroupBy keeps groups in the order their first answer appears and keeps answers
                // in stored order within a group.
                foreach (var group in answers.GroupBy(x => x.GetInspectionQuestion().QuestionGroupHeader))
                {
                    var header = new InspectionGroupHeaderUiModel
                    {
                        Title = group.Key,
                        BackgroundColor =
                            globalCounter++ % 2 == 0 ? Color.Transparent : Color.FromHex("#40000000")
                    };
                    uiModels.Add(header);
                    foreach (var entity in group)
                    {
                        uiModels.Add(new InspectionUiModel(entity, entity.GetInspectionQuestion(), this) { BackgroundColor = header.BackgroundColor });
                    }
                }

                // A new collection is assigned in one step rather than filled row by row, so bound
                // views see a single change.
                Questions = new MvxObservableCollection<AInspectionUiModel>(uiModels);
            }
            catch (Exception exception)
            {
                Logger.TrackError(exception);
                await ShowAlertWithKey("general_error_list_refresh");
            }
            finally
            {
                IsBusy = false;
            }

        }



        /// <summary>
        /// Each answer costs one existence query followed by an update or an insert; when Questions
        /// has no answer rows, nothing is written.
        /// </summary>
        protected virtual async Task SaveAnswersAsync()
        {
            var answers = QuestionsOnly;
            using (var repo = Mvx.IoCProvider.Resolve<IInspectionAnswerRepository>())
            {
                foreach (var uiModel in answers)
                {
                    var answer = uiModel.InspectionAnswer;

                    if (await repo.ExistsAsync(answer.Id).ConfigureAwait(false))
                    {
                        await repo.UpdateAsync(answer).ConfigureAwait(false);
                    }
                    else
                    {
                        await repo.InsertAsync(answer).ConfigureAwait(false);
                    }
                }
            }
        }

        protected virtual async Task SaveInspectionAsync()
        {
            using (var repository = Mvx.IoCProvider.Resolve<IInspectionRepository>())
            {
                // In Initialize this runs before saved is set, so a new inspection takes the
                // insert path once; later saves update it.
                if (IsEditing)
                {
                    await repository.UpdateAsync(this.Entity).ConfigureAwait(false);
                }
                else
                {
                    await repository.InsertAsync(this.Entity).ConfigureAwait(false);
                }
            }
        }
    }

}
