/*
 * Drives the project screens through text commands: creating a project by hand, importing from an
 * Excel workbook or a zip, exporting the Excel template, sharing ITRs and the project details
 * page. OpenSelectorAsync starts the app, signs in and opens the create-or-import popup.
 * OpenProjectAsync instead seeds project Alpha with workpacks before signing in and opening it.
 * ZipAsync and WorkbookAsync build the import files under the test folder. Outbox lists the files
 * the app shared, so export tests check their results there.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using ClosedXML.Excel;
using MvvmCross;
using MvvmCross.Plugin.Messenger;
using RenreRix.Data.Attributes;
using RenreRix.Data.Azure.Entities;
using RenreRix.Data.Entities;
using RenreRix.Data.ImportExport;
using RenreRix.Data.ImportExport.Models;
using RenreRix.Data.Messages;
using RenreRix.Data.Repositories;
using RenreRix.UI.Pages;
using RenreRix.UI.ViewModels;
using Xunit;

namespace RenreRix.Tests
{
    /// <summary>Projects: create, import, the Excel template, details and share.</summary>
    public class ProjectsTests : AppTestBase
    {
        public ProjectsTests(RemoteTests.Server server) : base(server) { }

        private static ProjectDetailsViewModel Details => (ProjectDetailsViewModel)Top.BindingContext;

        /// <summary>
        /// Returns an empty array when nothing has been shared yet and the outbox folder was never
        /// created.
        /// </summary>
        private string[] Outbox => Directory.Exists(Path.Combine(folder, "outbox")) ? Directory.GetFiles(Path.Combine(folder, "outbox")) : new string[0];

        [Fact]
        public async Task Create_AsksThePreWorkQuestionsOnceADay()
        {
            // Without today's questionnaire date, opening the popup shows the pre-work
            // questionnaire first. A plain OK is refused until its items are confirmed; after OK,
            // ticking the box and OK again, the popup appears.
            await OpenSelectorAsync(false);
            Assert.Contains("Confirm all items of the pre-work questionnaire", await Run("tap OK"));
            await Run("tap OK");
            await Run("tap [ ]");
            await Run("tap OK");
            Assert.IsType<CreateOrImportSelectorPopupPage>(Top);
            // Accepting stores today's date. Cancelling and reopening then goes straight to the
            // popup, so the questionnaire is asked once per day.
            Assert.Equal(DateTime.Today, Settings.Instance.LastAcceptedPreWorkQuestionnaireDate);
            await Run("tap Cancel");
            await Run("tap IconPlusLight");
            Assert.IsType<CreateOrImportSelectorPopupPage>(Top);
        }

        [Fact]
        public async Task Create_FirstSaveInsertsThenUpdates()
        {
            await OpenSelectorAsync();
            await OpenAsync("tap Create manually");
            await Run("type Project ID P-1");
            await Run("type Project name Alpha plant");
            // The first save inserts the project and leaves the details page editing; renaming and
            // saving again must update that row, leaving one stored project with the new name.
            Assert.Contains("Notice: Project saved", await Run("tap Create project"));
            Assert.True(Details.IsEditing);
            await Run("tap Edit");
            await Run("type Project name Beta plant");
            await Run("tap Save project");
            Assert.Equal(new[] { "Beta plant" }, await StoredProjectsAsync());
        }

        [Fact]
        public async Task Create_CancelDiscardsTheNewProject_AndClosesItsPage()
        {
            await OpenSelectorAsync();
            await OpenAsync("tap Create manually");
            await Run("type Project name Alpha plant");
            // Cancelling a new, unsaved project asks before discarding; after Yes, the projects
            // page is back and nothing was stored.
            Assert.Contains("Discard your changes?", await Run("tap Cancel"));
            await Run("tap Yes");
            Assert.IsType<ProjectsPage>(Top);
            Assert.Empty(await StoredProjectsAsync());
        }

        [Fact]
        public async Task Create_RefusesADuplicateProjectId()
        {
            await OpenSelectorAsync();
            await AddProjectsAsync("Alpha");
            await OpenAsync("tap Create manually");
            // The typed ID ALPHA clashes with the existing Alpha project, so creation is refused
            // and only the original stays stored.
            await Run("type Project ID ALPHA");
            await Run("type Project name Other");
            Assert.Contains("A project with this ID already exists", await Run("tap Create project"));
            Assert.Equal(new[] { "Alpha" }, await StoredProjectsAsync());
        }

        [Theory]
        [InlineData("False")]
        [InlineData("maybe")]
        public async Task ImportExcel_OpensTheProject_OrShowsTheBadCell(string isAssembly)
        {
            await OpenSelectorAsync();
            // The file command supplies the workbook path that the picker opened by the Excel
            // import will return.
            await Run("file " + await WorkbookAsync(isAssembly));
            var page = await OpenAsync("tap Excel");

            if (isAssembly == "maybe")
            {
                Assert.Contains("Excel import failed at row 3, column", page);
                return;
            }
            Assert.IsType<ProjectDetailsPage>(Top);
            Assert.Equal("P-1", Details.Entity.MergeId);
        }

        [Fact]
        public async Task Import_ClosingThePicker_ReturnsToTheProjects()
        {
            await OpenSelectorAsync();
            // No file is supplied first, so the picker closes without one, the projects page stays
            // on top and nothing is imported.
            await OpenAsync("tap Excel");

            Assert.IsType<ProjectsPage>(Top);
            Assert.Empty(await StoredProjectsAsync());
        }

        [Fact]
        public async Task ImportZip_ShowsTheCounts_AndMergesWhenImportedAgain()
        {
            await OpenSelectorAsync();
            var zip = await ZipAsync();
            // The same zip is imported twice. On pass 0 the message reads 1 imported, 0 merged; on
            // pass 1 it reads 0 imported, 1 merged. A single Alpha project remains afterwards.
            for (var i = 0; i < 2; i++)
            {
                await Run("file " + zip);
                Assert.Contains($"Projects: {1 - i} imported, {i} merged", await Run("tap Project file (ZIP)"));
                await OpenAsync("tap Import finished");
                Assert.Equal("Alpha", Details.Entity.Name);
                await Run("back");
                // Going back and tapping the plus icon reopens the popup, ready for the second
                // pass.
                await Run("tap IconPlusLight");
            }
            Assert.Equal(new[] { "Alpha" }, await StoredProjectsAsync());
        }

        [Fact]
        public async Task ExportTemplate_SharesTheWorkbook()
        {
            await OpenSelectorAsync();
            await Run("tap Export Excel template");

            using var workbook = new XLWorkbook(Assert.Single(Outbox));
            // The shared workbook's first cell holds the Project section header, the same row-1
            // section that WorkbookAsync looks up.
            Assert.Equal("Project", workbook.Worksheet(1).Cell(1, 1).GetString());
        }

        [Fact]
        public async Task Share_ExportsTheItrsOfTheTickedWorkpacks_InTheFreeVersion()
        {
            await OpenProjectAsync("W-1", "W-2");
            // Export first asks whether to keep the app open. Tapping W-2 unticks it, leaving only
            // W-1. The free version notice and the free storage check follow, and Yes starts the
            // export.
            Assert.Contains("Keep the app open", await Run("tap Export"));
            await Run("tap Keep the app open");
            await Run("tap W-2");
            Assert.Contains("Free version", await Run("tap OK"));
            Assert.Contains("MB of storage is free", await Run("tap OK"));
            await Run("tap Yes");

            using var zip = ZipFile.OpenRead(Assert.Single(Outbox));
            // Only the ticked workpack's equipment E-W-1 gets an ITR, so the zip holds a single
            // entry.
            Assert.StartsWith("ITR_E-W-1_", Assert.Single(zip.Entries).Name);
        }

        [Theory]
        [InlineData(0, "tap Cancel")]
        [InlineData(1, "tap Cancel")]
        [InlineData(2, "tap No")]
        public async Task Share_StopsOnCancel(int oks, string cancel)
        {
            await OpenProjectAsync("W-1");
            await Run("tap Export");
            await Run("tap Keep the app open");
            for (var i = 0; i < oks; i++)
            {
                await Run("tap OK");
            }
            await Run(cancel);

            Assert.IsType<ProjectDetailsPage>(Top);
            Assert.Empty(Outbox);
        }

        [Fact]
        public async Task Details_ShowsWorkpacksQuestionsAndDueDate_FollowingTheRefreshMessage()
        {
            var project = await OpenProjectAsync("W-1");
            // The details page shows the earliest workpack due date; W-0 is inserted with an
            // earlier date than W-1, so after the refresh DueDate moves to it.
            Assert.Equal(new DateTime(2030, 1, 1), Details.DueDate);
            using (var uow = Mvx.IoCProvider.Resolve<IUnitOfWork>())
            {
                await uow.WorkpackRepository.InsertAsync(new Workpack { ParentId = project.Id, MergeId = "W-0", DueDate = new DateTime(2029, 6, 1) });
                await uow.InspectionQuestionRepository.InsertAsync(new InspectionQuestion { ParentId = project.Id, Question = "Gland tight?" });
            }
            // Both lists are refreshed through their commands so that the workpack and question
            // inserted directly through the repositories appear on the page.
            await Details.WorkpacksViewModel.RefreshCommand.ExecuteAsync();
            await Details.InspectionQuestionsViewModel.RefreshCommand.ExecuteAsync();
            var page = await Run("show");

            Assert.Equal(new DateTime(2029, 6, 1), Details.DueDate);
            Assert.Contains("W-0", page);
            Assert.Contains("Gland tight?", page);
        }

        [Fact]
        public async Task Details_ListsTheWorkpacksChangedOnTheWorkpacksPage()
        {
            await OpenProjectAsync("W-1");
            await Run("tap Work packages");
            // A workpack is deleted on the workpacks page; after going back, the details page's
            // workpack list must be empty too.
            await Run("tap IconTrash");
            await Run("tap Yes");
            await Run("back");
            Assert.Empty(Details.WorkpacksViewModel.FilteredItems);
        }

        // Runs a command that closes the popup; the project then opens once the projects page has had its turn.
        private async Task<string> OpenAsync(string command)
        {
            var page = await Run(command);
            // While the projects page is still on top the project page has not opened yet, so show
            // is run again, at most 20 times; the last page text is returned either way.
            for (var i = 0; i < 20 && Top is ProjectsPage; i++)
            {
                page = await Run("show");
            }
            return page;
        }

        // Signed in, with the create-or-import popup open; the questionnaire done today unless asked.
        private async Task OpenSelectorAsync(bool questionnaireDone = true)
        {
            await StartAsync();
            await SignInAsync("projects@test.example");
            if (questionnaireDone)
            {
                // Marking the questionnaire as accepted today lets the plus icon open the
                // create-or-import popup directly.
                Settings.Instance.LastAcceptedPreWorkQuestionnaireDate = DateTime.Today;
            }
            await Run("tap IconPlusLight");
        }

        private async Task<Project> OpenProjectAsync(params string[] workpacks)
        {
            await StartAsync();
            await AddProjectsAsync("Alpha");
            using var uow = Mvx.IoCProvider.Resolve<IUnitOfWork>();
            var project = (await uow.ProjectRepository.GetAsync()).Single();
            foreach (var workpack in workpacks)
            {
                // Each workpack gets one equipment, named E- plus the workpack ID, with a locally
                // closed inspection, so the share tests have an ITR to export for every workpack.
                var entity = new Workpack { ParentId = project.Id, MergeId = workpack, DueDate = new DateTime(2030, 1, 1) };
                await uow.WorkpackRepository.InsertAsync(entity);
                var equipment = new Equipment { ParentId = entity.Id, MergeId = "E-" + workpack };
                await uow.EquipmentRepository.InsertAsync(equipment);
                await uow.InspectionRepository.InsertAsync(new Inspection { ParentId = equipment.Id, State = InspectionState.ClosedLocal });
            }
            // Signing in happens after the rows are seeded, and tapping Alpha then opens its
            // details page.
            await SignInAsync("projects@test.example");
            await Run("tap Alpha");
            return project;
        }

        // A zip of project Alpha with a workpack as the share job writes it; the project is then deleted.
        private async Task<string> ZipAsync()
        {
            await AddProjectsAsync("Alpha");
            using var uow = Mvx.IoCProvider.Resolve<IUnitOfWork>();
            var project = (await uow.ProjectRepository.GetAsync()).Single();
            await uow.WorkpackRepository.InsertAsync(new Workpack { ParentId = project.Id, MergeId = "W-1", DueDate = new DateTime(2030, 1, 1) });
            using var service = Mvx.IoCProvider.Resolve<IProjectImportExportService>();
            var zip = Path.Combine(folder, "alpha.zip");
            // The export runs as a premium user and its result is copied to a fixed path. The
            // project is then deleted, so the first import counts as new and only the second one
            // merges.
            File.Copy(await service.ExportProjectAsync(project, await uow.WorkpackRepository.GetAsync(), new UserDetails(), new ExportOptions { IsPremiumUser = true }, new Progress<string>(), default), zip);
            await uow.DeleteAsync(project);
            return zip;
        }

        // The template with one row: project P-1, workpack W-1 and equipment E-1 whose "is assembly" cell is given.
        private async Task<string> WorkbookAsync(string isAssembly)
        {
            using var service = Mvx.IoCProvider.Resolve<IProjectImportExportService>();
            using var workbook = new XLWorkbook(await service.CreateExcelTemplateAsync());
            var sheet = workbook.Worksheet(1);
            // Finds the section's first column in header row 1, then the first column at or after
            // it whose row-2 header matches, and writes the value into row 3. A missing section or
            // header makes First throw.
            void Set<T>(string section, string header, T value)
            {
                var start = sheet.Row(1).CellsUsed().First(x => x.GetString() == section).Address.ColumnNumber;
                sheet.Cell(3, sheet.Row(2).CellsUsed().First(x => x.Address.ColumnNumber >= start && x.GetString() == header).Address.ColumnNumber).SetValue(value);
            }
            // Equipment column headers come from the ITRFieldAttribute names on the Equipment
            // properties, not from literal strings.
            string Itr(string property) => typeof(Equipment).GetProperty(property).GetCustomAttribute<ITRFieldAttribute>().Name;
            Set("Project", "RenreRix Project ID*", "P-1");
            Set("Workpack", "Workpack ID", "W-1");
            Set("Workpack", "Due Date", new DateTime(2030, 1, 31));
            Set("Equipment", Itr(nameof(Equipment.MergeId)), "E-1");
            Set("Equipment", Itr(nameof(Equipment.IsAssembly)), isAssembly);
            Set("Equipment", Itr(nameof(Equipment.HasAssociatedApparatus)), "False");
            // The Parent Id cell of the equipment is written as an empty string.
            Set("Equipment", "Parent Id", "");
            var file = Path.Combine(folder, "import.xlsx");
            workbook.SaveAs(file);
            return file;
        }
    }
}
