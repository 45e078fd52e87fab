/*
 * Lists the equipment directly under one parent (the parent equipment when one is set, else the
 * workpack), loads their inspections, and marks each equipment with the result of its last closed
 * inspection. Only the equipment that pass the chosen inspection-state filter go into the cache,
 * and the text search narrows that cache further. Prepare must run first, since ReloadAsync and
 * the tag lookup read the workpack and parent it stores. While the list is shown at workpack
 * level, NFC reads and barcode scans look equipment up by tag and open it through EditCommand.
 * Delete asks for confirmation, then deletes through a unit of work.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Ixdetix.Forms.UiModels;
using Ixdetix.ViewModels;
using Ixdetix.ViewModels.Popups;
using MvvmCross;
using MvvmCross.Commands;
using MvvmCross.Logging;
using MvvmCross.Navigation;
using MvvmCross.Plugin.Messenger;
using MvvmCross.ViewModels;
using RenreRix.Data;
using RenreRix.Data.Entities;
using RenreRix.Data.Messages;
using RenreRix.Data.Repositories;
using RenreRix.UI.Services.Interfaces;
using RenreRix.UI.ViewModels.Popups;

namespace RenreRix.UI.ViewModels
{
    /// <summary>
    /// The equipment of a workpack, or the sub-equipment of an equipment, filtered by the state of
    /// its last inspection. At workpack level a scanned barcode or a read NFC tag finds equipment
    /// of the workpack by its BarcodeOrRfid while the list is shown.
    /// </summary>
    public class EquipmentsViewModel : ARenrerixItemsViewModel<Equipment, IEquipmentRepository, EquipmentDetailsViewModel>, IMvxViewModel<EquipmentViewModelParam>
    {
        private readonly IMvxMessenger messenger;
        /// <summary>
        /// Non-null only while the NFC subscription is active: ViewAppeared creates it and
        /// ViewDisappeared disposes and clears it.
        /// </summary>
        private MvxSubscriptionToken nfcSubscriptionToken;
        private Project project;
        private Workpack workpack;
        private Equipment parentEquipment;
        private EquipmentFilterType equipmentFilter;
        private EquipmentDisplayedColumnType displayColumn;
        /// <summary>
        /// Set in ReloadAsync from the unfiltered result, so HasItems stays true when the filter or
        /// search hides every item.
        /// </summary>
        private bool hasEquipment;
        private IMvxAsyncCommand scanBarcodeCommand;

        public EquipmentsViewModel(IMvxLogProvider logProvider, IMvxNavigationService navigationService, IMvxMessenger messenger)
            : base(logProvider, navigationService)
        {
            this.messenger = messenger;
        }

        public override string Name => nameof(EquipmentsViewModel);

        protected override int PageSize => int.MaxValue;

        public EquipmentFilterType EquipmentFilter
        {
            get => equipmentFilter;
            set
            {
                // Reloads only when the value really changes. The reload is not awaited, and
                // ReloadAsync catches and reports its own errors.
                if (SetProperty(ref equipmentFilter, value))
                {
                    _ = ReloadAsync();
                }
            }
        }

        public EquipmentDisplayedColumnType DisplayColumn
        {
            get => displayColumn;
            set => SetProperty(ref displayColumn, value);
        }

        /// <summary>
        /// Whether the workpack (or equipment) holds any equipment, before the filter and the search.
        /// </summary>
        public override bool HasItems => hasEquipment;

        /// <summary>
        /// The "d" format prints the short date of the current culture; with no workpack the part
        /// after the colon is empty.
        /// </summary>
        public string DueDateLabel => $"{TextProvider.GetText("equipment_duedate")}: {workpack?.DueDate:d}";

        /// <summary>
        /// Without a workpack or due date, today's date is judged instead.
        /// </summary>
        public OverdueState OverdueState => (workpack?.DueDate ?? DateTime.Today).GetOverdueState();

        /// <summary>
        /// The scanned text goes straight to FindByTagAsync, which ignores a null or empty result.
        /// </summary>
        public IMvxAsyncCommand ScanBarcodeCommand => scanBarcodeCommand ??= new MvxAsyncCommand(async () => await FindByTagAsync(await Mvx.IoCProvider.Resolve<IBarcodeScannerService>().ScanAsync()));

        public void Prepare(EquipmentViewModelParam parameter)
        {
            project = parameter.Project;
            workpack = parameter.Workpack;
            parentEquipment = parameter.ParentEquipment;
        }

        public override void ViewAppeared()
        {
            base.ViewAppeared();
            if (parentEquipment == null)
            {
                // The ??= keeps a single subscription when the view appears again without having
                // disappeared. Sub-equipment lists never subscribe.
                nfcSubscriptionToken ??= messenger.SubscribeOnMainThread<NfcReadMessage>(message => _ = FindByTagAsync(message.SerialNumber));
            }
        }

        public override void ViewDisappeared()
        {
            nfcSubscriptionToken?.Dispose();
            // Cleared so that the next ViewAppeared subscribes again.
            nfcSubscriptionToken = null;
            base.ViewDisappeared();
        }

        /// <summary>
        /// Hands the editor this list's project, workpack and parent, so the equipment opened or
        /// created stays under the same parent.
        /// </summary>
        protected override EditorViewModelViewModelParam<Equipment> CreateEditorParameter() => new EquipmentViewModelParam { Project = project, Workpack = workpack, ParentEquipment = parentEquipment };

        protected override async Task ReloadAsync()
        {
            try
            {
                IsBusy = true;
                // Sub-equipment carry their parent equipment's id as ParentId, and top-level
                // equipment carry the workpack's id.
                var parentId = parentEquipment?.Id ?? workpack.Id;
                using (var unitOfWork = Mvx.IoCProvider.Resolve<IUnitOfWork>())
                {
                    var freshEntities = (await unitOfWork.EquipmentRepository.GetAsync(x => x.ParentId == parentId, includeProperties: IncludeProperties)).ToList();
                    var ids = freshEntities.Select(x => x.Id).ToList();
                    // Fetches inspections only for the loaded equipment, groups them per equipment
                    // and keeps the one created last. For example, with two inspections of one
                    // equipment, the later-created one decides.
                    var lastInspections = (await unitOfWork.InspectionRepository.GetAsync(x => ids.Contains(x.ParentId)))
                        .GroupBy(x => x.ParentId)
                        .ToDictionary(x => x.Key, x => x.OrderBy(i => i.CreatedOn).Last());

                    // The cache is rebuilt from scratch, so equipment that were deleted or are now
                    // filtered out disappear.
                    cachedEntities.Clear();
                    foreach (var equipment in freshEntities)
                    {
                        // TryGetValue leaves last null for equipment never inspected.
                        lastInspections.TryGetValue(equipment.Id, out var last);
                        // An open inspection has no final result yet, so the equipment shows
                        // NotSet until its last inspection is ClosedLocal.
                        equipment.ResultOfLastInspection = last?.State == InspectionState.ClosedLocal ? last.Result : InspectionResult.NotSet;
                        if (Matches(last))
                        {
                            cachedEntities.Add(equipment);
                        }
                    }

                    hasEquipment = freshEntities.Count > 0;
                    // Reapplies the current search text to the refreshed cache.
                    await ExecuteSearchCommandAsync(FilterText);
                }
            }
            catch (Exception ex)
            {
                Logger.TrackError(ex);
                // A failure is logged and shown as an alert. The finally block still clears
                // IsBusy.
                await ShowAlertWithKey("general_error_list_refresh", true);
            }
            finally
            {
                IsBusy = false;
            }
        }

        /// <summary>
        /// Example: with no inspection, only NotInspected and any other filter value match. An open
        /// one matches InspectionOpen. A closed Ok one matches InspectionOk.
        /// </summary>
        private bool Matches(Inspection last)
        {
            var closed = last?.State == InspectionState.ClosedLocal;
            switch (EquipmentFilter)
            {
                case EquipmentFilterType.NotInspected:
                    return last == null;
                case EquipmentFilterType.InspectionOpen:
                    return last != null && !closed;
                case EquipmentFilterType.InspectionOk:
                    return closed && last.Result == InspectionResult.Ok;
                case EquipmentFilterType.InspectionFailed:
                    return closed && last.Result == InspectionResult.Failed;
                default:
                    return true;
            }
        }

        protected override Task<IEnumerable<Equipment>> InternalFilterAsync(CancellationToken searchCancellationToken, string filterTextParam)
        {
            // Matches MergeId, Manufacturer, ModelType or BarcodeOrRfid, ignoring case. A null
            // field compares as false and is skipped. An empty search text gives IndexOf 0, so
            // every item with a non-null field stays.
            return Task.FromResult<IEnumerable<Equipment>>(cachedEntities.Where(x => new[] { x.MergeId, x.Manufacturer, x.ModelType, x.BarcodeOrRfid }
                .Any(text => text?.IndexOf(filterTextParam, StringComparison.CurrentCultureIgnoreCase) >= 0)).ToList());
        }

        protected override async Task ExecuteDeleteCommand(Equipment entity)
        {
            var answer = await NavigationService.Navigate<QuestionViewModel, QuestionViewModelParam, DialogButtonUiModel>(
                new QuestionViewModelParam { LocalizedQuestion = TextProvider.GetText("equipment_delete") });
            // A dismissed dialog gives a null answer, which counts as no.
            if (answer?.Result ?? false)
            {
                await base.ExecuteDeleteCommand(entity);
            }
        }

        protected override async Task TryExecuteDeleteCommand(Equipment entity)
        {
            // The unit of work deletes the sub-equipment and inspections with it.
            using (var unitOfWork = Mvx.IoCProvider.Resolve<IUnitOfWork>())
            {
                await unitOfWork.DeleteAsync(entity);
            }
            // Runs only after DeleteAsync returns, so a failed delete leaves the item in the list.
            DeleteFromUi(entity);
            ShowSoftNotificationWithKey("equipment_delete_completed");
        }

        /// <summary>
        /// One equipment of the workpack with the code opens its details; several are offered to
        /// choose from.
        /// </summary>
        private async Task FindByTagAsync(string code)
        {
            if (string.IsNullOrEmpty(code))
            {
                return;
            }

            List<Equipment> matches;
            using (var repository = Mvx.IoCProvider.Resolve<IEquipmentRepository>())
            {
                // Searches all equipment of the workpack, not just the filtered list, comparing
                // the code exactly with ==.
                matches = (await repository.GetEntitiesForParentIdsAsync(new[] { workpack.Id }, true)).Where(x => x.BarcodeOrRfid == code).ToList();
            }

            // With several matches the user picks one, with one it opens directly, and with none
            // (or back in the selector) nothing happens.
            var equipment = matches.Count > 1
                ? await NavigationService.Navigate<EquipmentSelectorViewModel, IEnumerable<Equipment>, Equipment>(matches)
                : matches.FirstOrDefault();
            if (equipment != null)
            {
                await EditCommand.ExecuteAsync(equipment);
            }
        }
    }
}
