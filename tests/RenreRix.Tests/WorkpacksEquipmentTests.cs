/*
 * Tests the workpack and equipment screens: creating and validating forms, filtering and searching
 * the list, deleting, moving subitems, and opening equipment by a read tag. Each test first calls
 * StartWithWorkpackAsync. It signs in and writes a project, one workpack and the requested
 * equipment straight into the local store, keeping the project and workpack in fields.
 * OpenWorkpackAsync then opens that workpack's details page and waits for its view model to load.
 * Tests drive the UI with Run commands and check screen text, view model state and rows read back
 * through a new unit of work. Save messages are answered by tapping their first button, "#1".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Ixdetix.ViewModels;
using MvvmCross;
using MvvmCross.Navigation;
using MvvmCross.Plugin.Messenger;
using RenreRix.Data.Entities;
using RenreRix.Data.ExCompliances;
using RenreRix.Data.Messages;
using RenreRix.Data.Repositories;
using RenreRix.UI.Pages;
using RenreRix.UI.ViewModels;
using RenreRix.UI.Views;
using Xunit;

namespace RenreRix.Tests
{
    /// <summary>Workpacks and equipment: the lists, the details forms, the filters, finding by tag.</summary>
    public class WorkpacksEquipmentTests : AppTestBase
    {
        /// <summary>
        /// Set by StartWithWorkpackAsync; the ids filled in by their inserts are used for
        /// navigation and for ParentId checks.
        /// </summary>
        private Project project;
        private Workpack workpack;

        public WorkpacksEquipmentTests(RemoteTests.Server server) : base(server) { }

        /// <summary>
        /// Resolved on every access; callers dispose it with using.
        /// </summary>
        private static IUnitOfWork Uow => Mvx.IoCProvider.Resolve<IUnitOfWork>();

        private static IMvxNavigationService Navigation => Mvx.IoCProvider.Resolve<IMvxNavigationService>();

        // Signed in with a project, a workpack (gases, existing plant) and the given equipment (id, tag, manufacturer).
        private async Task StartWithWorkpackAsync(params (string Id, string Tag, string Maker)[] equipment)
        {
            await StartAsync();
            await SignInAsync("workpacks@test.example");
            using var uow = Uow;
            project = new Project { Name = "Alpha plant", MergeId = "ALPHA" };
            await uow.ProjectRepository.InsertAsync(project);
            // The workpack shares NewEquipment's Close grade and Gases industry.
            workpack = new Workpack { ParentId = project.Id, MergeId = "W1", Facility = FacilityType.Existing, TypeOfPlant = PlantType.Pi, GradeOfInspection = GradeOfInspection.Close, ExIndustry = ExIndustryType.Gases, ExCertificationScheme = ExCertificationSchemes.IECEx };
            await uow.WorkpackRepository.InsertAsync(workpack);
            foreach (var (id, tag, maker) in equipment)
            {
                // Every tuple becomes one equipment row directly under the workpack.
                await uow.EquipmentRepository.InsertAsync(NewEquipment(workpack.Id, id, tag, maker));
            }
        }

        /// <summary>
        /// All test items get the same grade, industry, description and protection, so they differ
        /// only in id, tag and maker.
        /// </summary>
        private static Equipment NewEquipment(string parentId, string id, string tag = null, string maker = null) => new Equipment
        {
            ParentId = parentId, MergeId = id, BarcodeOrRfid = tag, Manufacturer = maker, GradeOfInspection = GradeOfInspection.Close, ExIndustry = ExIndustryType.Gases,
            EquipmentDescriptionCategory = EquipmentDescriptionCategory.Electrical, EquipmentDescription = "Electrical.M", ProtectionTechnique = "GAS.db"
        };

        private async Task<WorkpackDetailsViewModel> OpenWorkpackAsync()
        {
            // Navigation isn't awaited, because a navigation that returns a result finishes only
            // when the page closes. show renders the page, then the view model's initialization is
            // awaited before its lists are read.
            _ = Navigation.Navigate<WorkpackDetailsViewModel, EditorViewModelViewModelParam<Workpack>, SimpleStateHolder>(new WorkpackViewModelParam { Project = project, Data = workpack });
            await Run("show");
            var details = (WorkpackDetailsViewModel)Top.BindingContext;
            await details.InitializeTask;
            return details;
        }

        private static async Task<List<Equipment>> StoredEquipmentAsync()
        {
            using var uow = Uow;
            // Sorted by MergeId so indexes stay stable; for example, [1] is the item created after
            // E1.
            return (await uow.EquipmentRepository.GetAsync()).OrderBy(x => x.MergeId).ToList();
        }

        [Fact]
        public async Task Workpacks_AreCreatedThroughTheForm_ShowTheirDueState_AndAreDeletedAfterTheQuestion()
        {
            await StartWithWorkpackAsync();
            var refreshed = 0;
            // Counts refresh messages; by the end both the create and the delete must have caused
            // at least two.
            using var token = Mvx.IoCProvider.Resolve<IMvxMessenger>().Subscribe<WorkpacksRefreshedMessage>(_ => refreshed++);
            _ = Navigation.Navigate<WorkpacksViewModel, Project>(project);
            await Run("show");
            await Run("tap IconPlusLight");
            await Run("type MergeId W2");
            await Run("tap ( ) Existing");
            await Run("pick TypeOfPlant PI");
            await Run("pick ExIndustry Gases");
            await Run("tap ( ) IECEx");
            // A missing area classification only warns: #1 still saves and leaves the form in edit
            // mode.
            Assert.Contains("The workpack area classification is not set.", await Run("tap Create workpack"));
            Assert.Contains("Notice: Workpack saved", await Run("tap #1"));
            Assert.True(((WorkpackDetailsViewModel)Top.BindingContext).IsEditing);
            var list = await Run("back");

            Assert.IsType<WorkpacksPage>(Top);
            Assert.Contains("W2", list);
            // The new workpack shows the OverdueInMonth state in the list.
            Assert.Contains(OverdueState.OverdueInMonth.ToString(), list);
            Assert.Equal(new[] { "W1", "W2" }, (await Uow.WorkpackRepository.GetAsync()).Select(x => x.MergeId).OrderBy(x => x));
            // The trash icon acts on W1, as the later screen and store checks show.
            Assert.Contains("Delete this workpack", await Run("tap IconTrash"));
            await Run("tap Yes");
            Assert.DoesNotContain("W1", await Run("show"));
            Assert.Equal(new[] { "W2" }, (await Uow.WorkpackRepository.GetAsync()).Select(x => x.MergeId));
            Assert.True(refreshed >= 2);
        }

        [Theory]
        [InlineData("", "The workpack ID is required.")]
        [InlineData("W1", "A workpack with this ID already exists")]
        public async Task WorkpackForm_RefusesAnEmptyRequiredFieldOrADuplicateId(string id, string message)
        {
            await StartWithWorkpackAsync();
            _ = Navigation.Navigate<WorkpackDetailsViewModel, EditorViewModelViewModelParam<Workpack>, SimpleStateHolder>(new WorkpackViewModelParam { Project = project });
            await Run("show");
            await Run("type MergeId " + id);
            await Run("tap ( ) Existing");
            await Run("pick TypeOfPlant PI");
            await Run("pick ExIndustry Gases");
            await Run("tap ( ) IECEx");

            // An empty id and a duplicate of W1 both block the save. #1 only closes the message,
            // the form doesn't enter edit mode, and the store still holds just W1.
            Assert.Contains(message, await Run("tap Create workpack"));
            await Run("tap #1");
            Assert.False(((WorkpackDetailsViewModel)Top.BindingContext).IsEditing);
            Assert.Single(await Uow.WorkpackRepository.GetAsync());
        }

        [Fact]
        public async Task WorkpackEquipment_FiltersByInspectionState_ShowsTheChosenColumn_AndSearches()
        {
            // E1 has a failed closed inspection, E2 an open one and E3 none. So "Not inspected"
            // leaves E3 and "Inspection failed" leaves E1. Because stored is sorted, stored[0] is
            // E1 and stored[1] is E2.
            await StartWithWorkpackAsync(("E1", null, "Acme"), ("E2", null, "Bolt"), ("E3", null, "Acme"));
            var stored = await StoredEquipmentAsync();
            using (var uow = Uow)
            {
                await uow.InspectionRepository.InsertAsync(new Inspection { ParentId = stored[0].Id, State = InspectionState.ClosedLocal, Result = InspectionResult.Failed });
                await uow.InspectionRepository.InsertAsync(new Inspection { ParentId = stored[1].Id, State = InspectionState.Created });
                // A question attached to the workpack, which its details page must show.
                await uow.InspectionQuestionRepository.InsertAsync(new InspectionQuestion { ParentId = workpack.Id, Question = "Permit displayed" });
            }
            var equipment = (await OpenWorkpackAsync()).EquipmentsViewModel;
            var page = await Run("show");
            Assert.Contains("Due date: " + workpack.DueDate.ToShortDateString(), page);
            Assert.Contains("Permit displayed", page);

            await Run("tap All");
            Assert.Contains("Inspection open", await Run("show"));
            await Run("tap Not inspected");
            Assert.Equal(new[] { "E3" }, equipment.FilteredItems.Select(x => x.MergeId));
            // The chip now shows the chosen filter's enum name. Tapping it and then the next
            // option changes the filter.
            await Run("tap NotInspected");
            await Run("tap Inspection failed");
            Assert.Equal(new[] { "E1" }, equipment.FilteredItems.Select(x => x.MergeId));
            Assert.Contains("IconStateFailed", await Run("show"));
            await Run("tap InspectionFailed");
            await Run("tap All");
            // Switching the shown column from MergeId to Manufacturer puts makers such as Bolt on
            // screen.
            await Run("tap MergeId");
            Assert.Contains("Bolt", await Run("tap Manufacturer"));
            await Run("type Search Acme");
            // The search "Acme" matches E1 and E3 through their manufacturer column.
            Assert.Equal(new[] { "E1", "E3" }, equipment.FilteredItems.Select(x => x.MergeId));
            // Not awaited, because the delete waits on the question that the next taps answer.
            // FilteredItems[0] is E1 here.
            _ = equipment.DeleteCommand.ExecuteAsync(equipment.FilteredItems[0]);
            Assert.Contains("Delete this equipment", await Run("show"));
            await Run("tap Yes");
            Assert.Equal(new[] { "E2", "E3" }, (await StoredEquipmentAsync()).Select(x => x.MergeId));
        }

        /// <summary>
        /// Depth-first search of the logical tree. It returns the element itself if it is a T,
        /// otherwise the first match among its children in order, or null.
        /// </summary>
        private static T Find<T>(Xamarin.Forms.Element element) where T : Xamarin.Forms.Element
            => element as T ?? ((Xamarin.Forms.IElementController)element).LogicalChildren.Select(Find<T>).FirstOrDefault(found => found != null);

        [Fact]
        public async Task Equipment_IsCreatedWithTheExPickLists_ShowsItsExMarking_AndADuplicateIdIsRefused()
        {
            await StartWithWorkpackAsync(("E1", null, "Acme"));
            await OpenWorkpackAsync();
            await Run("tap Add equipment");
            // The info icon explains the ID field; #1 closes that message.
            Assert.Contains("Unique tag or ID of the equipment", await Run("tap IconInfo"));
            await Run("tap #1");
            await Run("type MergeId E1");
            await Run("pick GradeOfInspection Close");
            await Run("pick ExIndustry Gases");
            await Run("pick EquipmentDescriptionCategory Electrical");
            await Run("tap EquipmentDescription");
            await Run("tap M - Motor");
            await Run("tap ProtectionTechnique");
            await Run("tap db flameproof");
            await Run("pick EquipmentGasGroup IIB");
            await Run("pick EquipmentTemperatureRating T4");
            await Run("tap Gb");
            ((Xamarin.Forms.Entry)((Xamarin.Forms.Grid)Find<SafetyBarrierDetailsView>(Top).Children[2]).Children[0]).Text = "Pepperl";
            // Run directly without awaiting. It offers existing manufacturer values to choose
            // from, here Acme from E1.
            _ = ((EquipmentDetailsViewModel)Top.BindingContext).SelectExistingValueCommand.ExecuteAsync("Manufacturer");
            Assert.Contains("Acme", await Run("show"));
            await Run("tap Acme");
            // The Ex marking joins protection db, gas group IIB, temperature T4 and EPL Gb.
            Assert.Contains("Ex db IIB T4 Gb", await Run("show"));

            // E1 is already taken, so the save is refused. With E2 only the EPL warning remains,
            // and #1 saves anyway.
            Assert.Contains("An equipment item with this ID already exists", await Run("tap Create equipment"));
            await Run("tap #1");
            await Run("type MergeId E2");
            Assert.Contains("The equipment EPL does not suit the area zone.", await Run("tap Create equipment"));
            Assert.Contains("Notice: Equipment saved", await Run("tap #1"));
            // In MergeId order index 1 is E2, after E1.
            var created = (await StoredEquipmentAsync())[1];
            Assert.Equal(("E2", "Electrical.M", "GAS.db", "Gb", "Acme", "Pepperl"), (created.MergeId, created.EquipmentDescription, created.ProtectionTechnique, created.Epl, created.Manufacturer, created.SafetyBarrierMake));
        }

        [Fact]
        public async Task EquipmentSave_ShowsTheExWarningsThatApply_AndStillSaves()
        {
            await StartWithWorkpackAsync(("E1", null, null));
            // The area gas group IIB against the equipment's IIA raises the gas-group warning
            // only. The open inspection lets the test check that the saved equipment reaches it
            // too.
            workpack.GasGroupArea = GasGroupAreaType.IIB;
            var inspection = new Inspection { ParentId = (await StoredEquipmentAsync())[0].Id, State = InspectionState.Created };
            using (var uow = Uow)
            {
                await uow.WorkpackRepository.UpdateAsync(workpack);
                await uow.InspectionRepository.InsertAsync(inspection);
            }
            await OpenWorkpackAsync();
            await Run("tap E1");
            await Run("tap Edit");
            await Run("pick EquipmentGasGroup IIA");

            var warning = await Run("tap Save equipment");
            Assert.Contains("The equipment gas group does not suit the area gas group.", warning);
            Assert.DoesNotContain("EPL", warning);
            Assert.Contains("Notice: Equipment saved", await Run("tap #1"));
            Assert.Equal(GasGroupAreaType.IIA, (await StoredEquipmentAsync())[0].EquipmentGasGroup);
            using (var uow = Uow)
            {
                // The equipment stored with the open inspection carries the new gas group as well.
                Assert.Equal(GasGroupAreaType.IIA, (await uow.InspectionRepository.GetByIdAsync(inspection.Id)).GetEquipment().EquipmentGasGroup);
            }
        }

        [Fact]
        public async Task WorkpackEquipment_KeepsTheFilterAndSearch_WhenNothingMatches()
        {
            await StartWithWorkpackAsync(("E1", null, null));
            var equipment = (await OpenWorkpackAsync()).EquipmentsViewModel;
            // Clearing the search brings the single item back, and resetting the state filter does
            // the same, so an empty result doesn't stick.
            await Run("type Search nothing");
            Assert.Empty(equipment.FilteredItems);
            await Run("type Search");
            Assert.Single(equipment.FilteredItems);

            await Run("tap All");
            await Run("tap Inspection failed");
            Assert.Empty(equipment.FilteredItems);
            await Run("tap InspectionFailed");
            await Run("tap All");
            Assert.Single(equipment.FilteredItems);
        }

        [Fact]
        public async Task WorkpackEquipment_KeepsTheSearchText_WhenTheFilterReloadsTheList()
        {
            await StartWithWorkpackAsync(("EQ-1", null, null), ("EQ-2", null, null), ("EQ-3", null, null));
            var equipment = (await OpenWorkpackAsync()).EquipmentsViewModel;
            // The search typed before the filter change must still apply after the filter reloads
            // the list.
            await Run("type Search EQ-3");
            await Run("tap All");
            await Run("tap Not inspected");
            Assert.Equal(new[] { "EQ-3" }, equipment.FilteredItems.Select(x => x.MergeId));
        }

        [Fact]
        public async Task SubEquipment_IsCreatedUnderItsParent_AndMovedToTheWorkpackLevel()
        {
            await StartWithWorkpackAsync(("E1", null, null));
            var parent = (await StoredEquipmentAsync())[0];
            // Not awaited, since navigation finishes only when the page closes; show renders the
            // opened page.
            _ = (await OpenWorkpackAsync()).EquipmentsViewModel.EditCommand.ExecuteAsync(parent);
            await Run("show");
            _ = ((EquipmentDetailsViewModel)Top.BindingContext).SubEquipmentsViewModel.CreateCommand.ExecuteAsync();
            await Run("show");
            // Fields are set on the entity directly instead of through pickers. The new subitem
            // must get E1's id as its ParentId.
            var entity = ((EquipmentDetailsViewModel)Top.BindingContext).Entity;
            (entity.MergeId, entity.GradeOfInspection, entity.ExIndustry, entity.EquipmentDescriptionCategory) = ("E1.1", GradeOfInspection.Close, ExIndustryType.Gases, EquipmentDescriptionCategory.Electrical);
            entity.ProtectionTechnique = "GAS.db";
            await Run("tap Create equipment");
            Assert.Equal(parent.Id, (await StoredEquipmentAsync())[1].ParentId);

            // Moving sets ParentId to the workpack's id, after which Move is disabled for the now
            // top-level item.
            Assert.Contains("Move to workpack level", await Run("tap Move"));
            await Run("tap Yes");
            Assert.Equal(workpack.Id, (await StoredEquipmentAsync())[1].ParentId);
            Assert.Contains("Move is disabled", await Run("tap Move"));
        }

        [Theory]
        [InlineData("nfc TAG-1", "E1")]
        [InlineData("scan TAG-2", "E3")]
        public async Task FindByTag_OneMatchOpensItsDetails_SeveralAreOfferedToChooseFrom(string read, string opened)
        {
            // TAG-1 matches only E1, which opens at once. TAG-2 matches E2 and E3, so a selector
            // is shown and the test picks E3.
            await StartWithWorkpackAsync(("E1", "TAG-1", null), ("E2", "TAG-2", null), ("E3", "TAG-2", null));
            await OpenWorkpackAsync();
            await Run(read);
            if (read.StartsWith("scan"))
            {
                await Run("tap Scan");
                Assert.IsType<EquipmentSelectorPopupPage>(Top);
                await Run("tap " + opened);
            }

            Assert.IsType<EquipmentDetailsPage>(Top);
            Assert.Equal(opened, ((EquipmentDetailsViewModel)Top.BindingContext).Entity.MergeId);
        }
    }
}
