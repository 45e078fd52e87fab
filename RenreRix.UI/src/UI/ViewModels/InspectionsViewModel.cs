/*
 * Lists the inspections whose parent is the equipment given in Prepare, and starts the inspection
 * flow to create or edit one. Prepare stores the project, workpack and equipment.
 * CreateEditorParameter copies them into every editor parameter, so Prepare has to run before any
 * command or reload. ReloadAsync queries the repository, records each inspection's equipment
 * compatibility and fills both the cached and the filtered list. Delete asks for confirmation,
 * removes the inspection's answers and then the inspection, and uses the shared state field to
 * start only from Idle.
 */
using Ixdetix.Forms.UiModels;
using Ixdetix.ViewModels;
using Ixdetix.ViewModels.Popups;
using RenreRix.Data;
using RenreRix.Data.Entities;
using RenreRix.Data.Repositories;
using RenreRix.UI.Extensions;
using MvvmCross;
using MvvmCross.Logging;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace RenreRix.UI.ViewModels
{
    public class InspectionsViewModel : ARenrerixItemsViewModel<Inspection, IInspectionRepository, AdvancedInspectionsViewModel>, IMvxViewModel<InspectionViewModelParam>
    {
        /// <summary>
        /// Context received in Prepare and copied into each editor parameter; equipment also scopes
        /// the reload query and the compatibility check.
        /// </summary>
        private Project project;
        private Workpack workpack;
        private Equipment equipment;

        public InspectionsViewModel(IMvxLogProvider logProvider, IMvxNavigationService navigationService)
            : base(logProvider, navigationService)
        {
        }

        public override string Name => nameof(InspectionsViewModel);

        public void Prepare(InspectionViewModelParam parameter)
        {
            project = parameter.Project;
            workpack = parameter.Workpack;
            equipment = parameter.Equipment;
        }

        protected override EditorViewModelViewModelParam<Inspection> CreateEditorParameter()
        {
            return new InspectionViewModelParam()
            {
                Project = project,
                Workpack = workpack,
                Equipment = equipment
            };
        }

        protected override async Task TryExecuteCreateCommand()
        {
            // The cast relies on the override above always returning an InspectionViewModelParam.
            var param = CreateEditorParameter() as InspectionViewModelParam;
            await NavigationService.StartInspectionFlowAsync(this, param);
            // The list is refreshed once the flow call returns, so a newly created inspection can
            // appear.
            await ExecuteRefreshCommand().ConfigureAwait(false);
        }

        protected override async Task TryExecuteEditCommand(Inspection entity)
        {
            var param = CreateEditorParameter() as InspectionViewModelParam;
            // Data carries the inspection being edited; the create path leaves it unset.
            param.Data = entity;

            // The disposable returned by the flow call is released only after the refresh below
            // completes.
            using (await NavigationService.StartInspectionFlowAsync(this, param))
            {
                await ExecuteRefreshCommand().ConfigureAwait(false);
            }
        }

        protected override async Task ExecuteDeleteCommand(Inspection entity)
        {
            // A delete runs only when no other list operation is in progress; the finally block
            // returns state to Idle on every path, including a declined confirmation.
            if (state != ItemsViewModelState.Idle)
                return;

            try
            {
                IsBusy = true;
                state = ItemsViewModelState.Deleting;

                var question = await NavigationService.Navigate<QuestionViewModel, QuestionViewModelParam, DialogButtonUiModel>(new QuestionViewModelParam()
                {
                    LocalizedQuestion = TextProvider.GetText("inspection_delete")
                });

                // A dismissed dialog (null) or any answer other than true cancels the delete, but
                // the finally block still clears the busy flag and the state.
                if (question?.Result != true)
                    return;

                // Answers are deleted by id in their own repository scope before the base delete
                // removes the inspection. If deleting the answers throws, the inspection stays and
                // the delete error alert is shown.
                using (var repository = Mvx.IoCProvider.Resolve<IInspectionRepository>())
                {
                    await repository.DeleteAnswersByIdsAsync(new[] { entity.Id });
                }
                await TryExecuteDeleteCommand(entity);

                // Reached only when both the answers and the inspection were deleted without an
                // exception.
                ShowSoftNotificationWithKey("inspection_delete_completed");
            }
            catch (Exception ex)
            {
                Logger.TrackError(ex);
                await ShowAlertWithKey("general_error_delete", true);
            }
            finally
            {
                state = ItemsViewModelState.Idle;
                IsBusy = false;
            }
        }

        protected override async Task ReloadAsync()
        {
            try
            {
                IsBusy = true;
                using (var repository = Mvx.IoCProvider.Resolve<IInspectionRepository>())
                {
                    // Loads only inspections whose ParentId equals the prepared equipment's Id,
                    // together with the navigation properties named in IncludeProperties.
                    var dbEntities = await repository.GetAsync(x => x.ParentId == equipment.Id, includeProperties: IncludeProperties).ConfigureAwait(false);
                    foreach (var inspection in dbEntities)
                    {
                        // Each inspection's equipment is fetched one at a time and compared with
                        // the prepared equipment, and the result is stored on the inspection.
                        var inspEquipment = await inspection.GetInspectionEquipmentAsync().ConfigureAwait(false);
                        inspection.IsEquipmentCompatible = equipment.IsEquipmentItrCompatible(inspEquipment);
                    }

                    // Both lists are replaced rather than merged, so the filtered list holds every
                    // loaded inspection. If the query throws, the previous contents stay.
                    cachedEntities.Clear();
                    cachedEntities.AddRange(dbEntities);

                    filteredEntities.Clear();
                    filteredEntities.AddRange(cachedEntities);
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

        protected override Task<IEnumerable<Inspection>> InternalFilterAsync(System.Threading.CancellationToken searchCancellationToken, string filterTextParam)
        {
            // The filter text and the cancellation token are ignored, so every cached inspection
            // is returned and filtering never narrows the list.
            return Task.FromResult<IEnumerable<Inspection>>(cachedEntities);
        }
    }
}
