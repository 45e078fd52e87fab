/*
 * Drives the inspection screens of a signed-in app through text commands and checks both what the
 * pages show and what the repositories store. StartWithEquipmentAsync must run first: it fills the
 * project, workpack and equipment fields that the later helpers read. OpenHistoryAsync opens the
 * inspection history for that equipment. StartInspectionAsync goes on from there, creating an
 * inspection with the grade and mode picked in the popup. StoredAsync reads the stored rows back
 * and expects exactly one inspection and one equipment to exist, so each test leaves at most one
 * inspection unless it inserts its own.
 */
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Ixdetix.Forms.Models.Rendering;
using Ixdetix.Forms.Services;
using MvvmCross;
using MvvmCross.Navigation;
using RenreRix.Data.Entities;
using RenreRix.Data.ExCompliances;
using RenreRix.Data.Repositories;
using RenreRix.UI.Pages;
using RenreRix.UI.ViewModels;
using Xunit;

namespace RenreRix.Tests
{
    /// <summary>Inspections of an equipment and the custom inspection questions.</summary>
    public class InspectionsTests : AppTestBase
    {
        /// <summary>
        /// Set by StartWithEquipmentAsync and reused by every helper and assertion afterwards, so
        /// each test calls that method before the others.
        /// </summary>
        private Project project;
        private Workpack workpack;
        private Equipment equipment;

        public InspectionsTests(RemoteTests.Server server) : base(server) { }

        /// <summary>
        /// Resolved again on each access; every caller wraps it in a using block and disposes it
        /// once its reads or writes are done.
        /// </summary>
        private static IUnitOfWork Uow => Mvx.IoCProvider.Resolve<IUnitOfWork>();

        // Signed in, with a project, a workpack (one custom question) and an equipment stored.
        private async Task StartWithEquipmentAsync(string protection = "GAS.db", string description = "Electrical.M")
        {
            await StartAsync();
            // Signing in happens before any repository write, so the seeded rows are stored for
            // the signed-in session.
            await SignInAsync("inspector@test.example");
            using var uow = Uow;
            project = new Project { Name = "Alpha plant", MergeId = "ALPHA" };
            await uow.ProjectRepository.InsertAsync(project);
            workpack = new Workpack { ParentId = project.Id, MergeId = "W1" };
            await uow.WorkpackRepository.InsertAsync(workpack);
            // The grade starts as Close, which none of the theory rows pick, so the grade
            // assertion in the new-inspection test can only pass if the inspection's chosen grade
            // replaces it. The MergeId E1 is what the ITR file name and the inspection's equipment
            // snapshot are checked against.
            equipment = new Equipment { ParentId = workpack.Id, MergeId = "E1", GradeOfInspection = GradeOfInspection.Close, ProtectionTechnique = protection, EquipmentDescription = description };
            await uow.EquipmentRepository.InsertAsync(equipment);
            // The one custom question hangs off the workpack, not the equipment; the
            // new-inspection test expects it to come after all the standard questions.
            await uow.InspectionQuestionRepository.InsertAsync(new InspectionQuestion { ParentId = workpack.Id, Question = "The workpack permit is displayed" });
        }

        private async Task<InspectionsViewModel> OpenHistoryAsync()
        {
            // The navigation task is discarded rather than awaited; the page it opens is reached
            // through the show command and the top page's binding context.
            _ = Mvx.IoCProvider.Resolve<IMvxNavigationService>().Navigate<InspectionsViewModel, InspectionViewModelParam>(new InspectionViewModelParam { Project = project, Workpack = workpack, Equipment = equipment });
            await Run("show");
            var history = (InspectionsViewModel)Top.BindingContext;
            // InitializeTask is awaited so the history list is loaded before the caller taps or
            // reads anything.
            await history.InitializeTask;
            return history;
        }

        // Starts an inspection from the history: the grade and the mode chosen in the popup.
        private async Task<T> StartInspectionAsync<T>(string grade, string mode) where T : AInspectionViewModelBase
        {
            // CreateCommand is left running while the grade and mode popup is driven by the next
            // commands; its task is not awaited.
            _ = (await OpenHistoryAsync()).CreateCommand.ExecuteAsync();
            await Run("show");
            // The "( )" prefix taps the unselected radio button labelled with the grade; a
            // selected one reads "(o)", as the reopened guided inspection shows.
            await Run("tap ( ) " + grade);
            await Run("tap " + mode);
            // The cast fails if the chosen mode opened a different inspection view model than T,
            // which makes the mode part of what is tested.
            var inspection = (T)Top.BindingContext;
            await inspection.InitializeTask;
            return inspection;
        }

        private static async Task<(Inspection, InspectionAnswer[], Equipment)> StoredAsync()
        {
            using var uow = Uow;
            // Single throws unless exactly one inspection is stored, so a stray or duplicated
            // inspection fails the test here.
            var inspection = (await uow.InspectionRepository.GetAsync()).Single();
            return (inspection, (await uow.InspectionAnswerRepository.GetAsync(x => x.ParentId == inspection.Id)).ToArray(), (await uow.EquipmentRepository.GetAsync()).Single());
        }

        private static InspectionQuestionDetailsViewModel Editor => (InspectionQuestionDetailsViewModel)Top.BindingContext;

        [Fact]
        public async Task CustomQuestions_AreAddedEditedAndDeleted_AndAnEmptyTextIsRefused()
        {
            await StartWithEquipmentAsync();
            var questions = Mvx.IoCProvider.IoCConstruct<InspectionQuestionsViewModel>();
            questions.Prepare(equipment);
            await questions.Initialize();

            // The command stays pending while the editor page is driven and completes only after a
            // valid question is created, so it is awaited last.
            var create = questions.CreateCommand.ExecuteAsync();
            var page = await Run("tap Create question");
            // Creating with the question text still empty is refused with this message; back
            // dismisses it and the text is then set on the edited entity directly.
            Assert.Contains("The question text is required.", page);
            await Run("back");
            Editor.Entity.Question = "Is the label readable";
            await Run("tap Create question");
            await create;
            var question = Assert.Single(questions.FilteredItems);
            // The questions view model was prepared with the equipment, so the new question is
            // parented to the equipment and listed under the equipment group header.
            Assert.Equal(("Is the label readable", "Equipment questions", equipment.Id), (question.Question, question.QuestionGroupHeader, question.ParentId));

            var edit = questions.EditCommand.ExecuteAsync(question);
            await Run("show");
            Editor.Entity.Question = "Is the label legible";
            await Run("tap Save question");
            await edit;
            using (var uow = Uow)
            {
                Assert.Equal("Is the label legible", (await uow.InspectionQuestionRepository.GetByIdAsync(question.Id)).Question);
            }

            // The delete command waits on the confirmation dialog, so it is discarded and the
            // dialog is answered with the next commands.
            _ = questions.DeleteCommand.ExecuteAsync(questions.FilteredItems.Single());
            Assert.Contains("Delete this question?", await Run("show"));
            await Run("tap Yes");
            Assert.Empty(questions.FilteredItems);
            using (var uow = Uow)
            {
                Assert.Empty(await uow.InspectionQuestionRepository.GetAsync(x => x.ParentId == equipment.Id));
            }
        }

        /// <summary>
        /// Each row names one standard question that must be asked and one that must not. For
        /// example, a detailed inspection of GAS.db Electrical.M equipment asks about the motor fan
        /// but not about the lamp type, while GAS.ia Electrical.LT asks about cable screens but not
        /// about flamepath surfaces.
        /// </summary>
        [Theory]
        [InlineData("Visual", "GAS.db", "Electrical.M", "No unauthorised modification is evident", "Flamepath surfaces are clean")]
        [InlineData("Detailed", "GAS.db", "Electrical.M", "The motor fan clears the enclosure", "Lamp type, rating and position")]
        [InlineData("Detailed", "GAS.ia", "Electrical.LT", "Cable screens are earthed as documented", "Flamepath surfaces are clean")]
        public async Task NewInspection_AsksTheStandardQuestionsThatFit_AndTheCustomOnes_AndKeepsTheGrade(string grade, string protection, string description, string asked, string notAsked)
        {
            await StartWithEquipmentAsync(protection, description);
            await StartInspectionAsync<AdvancedInspectionsViewModel>(grade, "Advanced");

            var (inspection, answers, stored) = await StoredAsync();
            var texts = answers.Select(x => x.GetInspectionQuestion().Question).ToList();
            // StartsWith is used because only the opening of each standard question text is given
            // in the data rows.
            Assert.Contains(texts, x => x.StartsWith(asked));
            Assert.DoesNotContain(texts, x => x.StartsWith(notAsked));
            Assert.Equal("The workpack permit is displayed", texts.Last());
            Assert.Equal((InspectionState.Created, "E1"), (inspection.State, inspection.GetEquipment().MergeId));
            // The equipment was stored with grade Close, so an equal grade here shows the grade
            // picked in the popup was written back to it.
            Assert.Equal(System.Enum.Parse<GradeOfInspection>(grade), stored.GradeOfInspection);
        }

        [Fact]
        public async Task GuidedInspection_AnswersOneAtATime_AndGoesOnWhereItWasLeft()
        {
            await StartWithEquipmentAsync();
            var guided = await StartInspectionAsync<GuidedInspectionsViewModel>("Visual", "Guided");
            var first = guided.CurrentQuestion;
            Assert.Contains(first.InspectionQuestion.Question, await Run("show"));

            // The first question is failed with a priority, a comment and a suggestion; Next moves
            // to the second, and leaving with back then asks to discard.
            await Run("tap Failed");
            await Run("pick Priority Immediately");
            await Run("type Comment Cable gland loose");
            await Run("type Suggestion Tighten the gland");
            await Run("tap Next");
            var second = guided.CurrentQuestion;
            Assert.Contains("Discard this inspection?", await Run("back"));
            await Run("tap Yes");

            Assert.IsType<InpsectionsPage>(Top);
            var (inspection, answers, _) = await StoredAsync();
            var failed = answers.Single(x => x.Id == first.InspectionAnswer.Id);
            // The picker entry Priority Immediately is stored as PRIORITY1, and the answers
            // entered before leaving are kept even after the discard prompt is accepted with Yes.
            Assert.Equal((InspectionResult.Failed, FaultCategoryType.PRIORITY1, "Cable gland loose", "Tighten the gland"), (failed.InspectionResult, failed.FaultCategorization, failed.Comment, failed.Suggestion));
            // The question shown when the inspection was left is remembered as the abandoned
            // answer, so reopening can resume there.
            Assert.Equal(second.InspectionAnswer.Id, inspection.AbandonedAnswerId);

            _ = ((InspectionsViewModel)Top.BindingContext).EditCommand.ExecuteAsync(inspection);
            // On reopening, the grade radio is disabled and keeps the grade the inspection was
            // started with.
            Assert.Contains("radio (disabled): (o) Visual", await Run("show"));
            await Run("tap Guided");
            var reopened = (GuidedInspectionsViewModel)Top.BindingContext;
            await reopened.InitializeTask;
            Assert.Equal(second.InspectionAnswer.Id, reopened.CurrentQuestion.InspectionAnswer.Id);
        }

        [Fact]
        public async Task GuidedInspection_NextPastTheLastQuestion_GoesToTheFirstUnanswered()
        {
            await StartWithEquipmentAsync();
            var guided = await StartInspectionAsync<GuidedInspectionsViewModel>("Visual", "Guided");
            var questions = guided.QuestionsOnly.ToList();
            foreach (var question in questions.Skip(2))
            {
                // Answers are set on the view model objects directly, leaving the first two
                // questions unanswered; the last question is then made current.
                question.InspectionAnswer.InspectionResult = InspectionResult.Ok;
            }
            guided.CurrentQuestion = questions.Last();

            // Next past the last question refuses to close while answers are missing; tapping #1
            // jumps to question one, the first unanswered one.
            Assert.Contains("The inspection cannot be closed until every question is answered.", await Run("tap Next"));
            await Run("tap #1");
            Assert.Same(questions[0], guided.CurrentQuestion);
        }

        [Theory]
        [InlineData(false, InspectionResult.Ok)]
        [InlineData(true, InspectionResult.Failed)]
        public async Task AdvancedInspection_AllOkThenSave_ClosesItReadOnly_WithTheEquipmentsLastResult(bool oneFailed, InspectionResult result)
        {
            await StartWithEquipmentAsync();
            var advanced = await StartInspectionAsync<AdvancedInspectionsViewModel>("Visual", "Advanced");
            // Saving with no answers is refused with this message, and back dismisses it.
            Assert.Contains("The inspection cannot be closed until every question is answered.", await Run("tap Save"));
            await Run("back");
            advanced.QuestionsOnly.First().InspectionAnswer.InspectionResult = oneFailed ? InspectionResult.Failed : InspectionResult.NotSet;

            // The unticked checkbox offers to set every unanswered question to OK; after Yes, Save
            // asks to close the inspection.
            Assert.Contains("Set all unanswered questions to OK?", await Run("tap [ ]"));
            await Run("tap Yes");
            Assert.Contains("Close this inspection?", await Run("tap Save"));
            await Run("tap Yes");

            Assert.IsType<InpsectionsPage>(Top);
            var (inspection, answers, _) = await StoredAsync();
            Assert.Equal((InspectionState.ClosedLocal, result, result), (inspection.State, inspection.Result, equipment.ResultOfLastInspection));
            Assert.Equal(oneFailed ? 1 : 0, answers.Count(x => x.InspectionResult == InspectionResult.Failed));
            Assert.DoesNotContain(answers, x => x.InspectionResult == InspectionResult.NotSet);

            _ = ((InspectionsViewModel)Top.BindingContext).EditCommand.ExecuteAsync(inspection);
            await Run("tap Advanced");
            var reopened = (AdvancedInspectionsViewModel)Top.BindingContext;
            await reopened.InitializeTask;
            // A closed inspection reopens read-only, and its Save button is not shown.
            Assert.True(reopened.IsReadonly);
            Assert.DoesNotContain("button: Save", await Run("show"));
        }

        [Fact]
        public async Task ItrPreview_WritesTheUnlicensedItrWithItsWatermark()
        {
            await StartWithEquipmentAsync();
            await StartInspectionAsync<GuidedInspectionsViewModel>("Visual", "Guided");
            var renderer = new Renderer();
            // The recording renderer is registered as the output renderer singleton just before
            // the preview is tapped; the assertions read what it captured.
            Mvx.IoCProvider.RegisterSingleton<IOutputRendererServices>(renderer);
            await Run("tap ITR preview");

            // The PDF file name begins with ITR_ and the equipment MergeId E1.
            Assert.StartsWith("ITR_E1_", Path.GetFileName(renderer.File));
            // The watermark of the unlicensed ITR is checked as an inline base64 PNG background
            // image in the HTML.
            Assert.Contains("background-image: url('data:image/png;base64,", renderer.Html);
        }

        // The PDF renderer, keeping what it is given.
        private class Renderer : IOutputRendererServices
        {
            /// <summary>
            /// Hold the HTML and file name of the last SaveIntoPdfAsync call, for the assertions to
            /// read.
            /// </summary>
            public string Html, File;

            /// <summary>
            /// No PDF is written: the inputs are recorded and the file name is returned as the
            /// resulting path.
            /// </summary>
            public Task<string> SaveIntoPdfAsync(string html, string fileName, PaperKind paperKind, int pages)
            {
                (Html, File) = (html, fileName);
                return Task.FromResult(fileName);
            }

            /// <summary>
            /// Opening is a no-op, so the preview ends without showing anything.
            /// </summary>
            public Task OpenPdfAsync(string path) => Task.CompletedTask;
        }

        [Fact]
        public async Task History_ShowsStateIcons_WarnsOfUnfittingEquipment_AndDeletesAfterItsQuestion()
        {
            await StartWithEquipmentAsync();
            using (var uow = Uow)
            {
                // The closed inspection snapshots the stored equipment, while the created one
                // snapshots an E1 with protection GAS.ia instead of the stored GAS.db. Exactly one
                // unsuitability warning is expected across the history page.
                var closed = new Inspection { ParentId = equipment.Id, State = InspectionState.ClosedLocal, Result = InspectionResult.Ok };
                closed.SetEquipment(equipment);
                var changed = new Inspection { ParentId = equipment.Id, State = InspectionState.Created };
                changed.SetEquipment(new Equipment { MergeId = "E1", ProtectionTechnique = "GAS.ia" });
                await uow.InspectionRepository.InsertAsync(closed);
                await uow.InspectionRepository.InsertAsync(changed);
                // Each inspection gets one answer, so after a deletion the remaining answer shows
                // that answers go along with their inspection.
                await uow.InspectionAnswerRepository.InsertAsync(new InspectionAnswer { ParentId = closed.Id });
                await uow.InspectionAnswerRepository.InsertAsync(new InspectionAnswer { ParentId = changed.Id });
            }

            var history = await OpenHistoryAsync();
            var page = await Run("show");
            Assert.Contains("image button: IconStatePassed", page);
            Assert.Contains("image button: IconStateNotFinishedYet", page);
            Assert.Single(Regex.Matches(page, "The equipment does not suit the area."));

            // The first trash icon is tapped, and the deletion waits for Yes. The assertions below
            // check only that one inspection remains, together with its own answer.
            Assert.Contains("Delete this inspection?", await Run("tap IconTrash"));
            await Run("tap Yes");
            using (var uow = Uow)
            {
                var kept = Assert.Single(await uow.InspectionRepository.GetAsync());
                Assert.Equal(kept.Id, Assert.Single(await uow.InspectionAnswerRepository.GetAsync()).ParentId);
            }
            Assert.Single(history.FilteredItems);
        }
    }
}
