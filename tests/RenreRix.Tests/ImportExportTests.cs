/*
 * Tests project import and export through the data services. Start adds a test photo service and
 * an ITR builder whose PDF step writes the HTML unchanged, so reports can be read as text.
 * CreateProjectAsync builds the shared data: project P-1 with workpack W-1, equipment 007 with
 * sub-equipment 007-A, and a closed, failed inspection on 007. That inspection has one OK answer
 * and one failed answer with a photo. Export and import use two DataApp instances one after the
 * other, standing in for two phones, so the import starts from an empty database.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using ClosedXML.Excel;
using RenreRix.Data.Attributes;
using RenreRix.Data.Azure.Entities;
using RenreRix.Data.Entities;
using RenreRix.Data.ImportExport;
using RenreRix.Data.ImportExport.Exceptions;
using RenreRix.Data.ImportExport.Models;
using RenreRix.Data.Repositories;
using RenreRix.Data.Services;
using Xamarin.Essentials.Interfaces;
using Xunit;

namespace RenreRix.Tests
{
    public class ImportExportTests
    {
        [Fact]
        public async Task Excel_template_is_rejected_as_empty_and_imports_once_rows_are_filled_in()
        {
            using var app = Start();
            using var service = app.Resolve<IProjectImportExportService>();
            var template = await service.CreateExcelTemplateAsync();
            // The untouched template has no data rows.
            var empty = await Assert.ThrowsAsync<ExcelException>(() => ImportAsync(app, File.ReadAllBytes(template)));
            // Rows 1 and 2 are the section and column headers, so the error points at the first
            // data row: row 3, column 1.
            Assert.Equal(("Excel is empty", 3, 1), (empty.Message, empty.Row, empty.Col));

            using var workbook = new XLWorkbook(template);
            var sheet = workbook.Worksheet(1);
            FillRow(sheet, 3, "007", "");
            // The parent column links 007-A to 007 as sub-equipment.
            FillRow(sheet, 4, "007-A", "007");
            // Custom questions are given as a JSON array of strings; each one becomes a question
            // under the row's equipment.
            sheet.Cell(4, Col(sheet, "Equipment", "Custom questions")).SetValue("[\"Gland tight?\"]");
            var project = await ImportAsync(app, Save(workbook));

            using var uow = app.Resolve<IUnitOfWork>();
            Assert.Equal("P-1", Assert.Single(await uow.ProjectRepository.GetAsync()).MergeId);
            var workpack = Assert.Single(await uow.WorkpackRepository.GetAsync());
            Assert.Equal(project.Id, workpack.ParentId);
            var equipment = (await uow.EquipmentRepository.GetAsync()).ToList();
            var top = Assert.Single(equipment, x => x.MergeId == "007");
            Assert.Equal(workpack.Id, top.ParentId);
            var sub = Assert.Single(equipment, x => x.MergeId == "007-A");
            Assert.Equal(top.Id, sub.ParentId);
            // "Gland tight?" belongs to the sub-equipment, the row it was written on.
            Assert.Equal(sub.Id, Assert.Single(await uow.InspectionQuestionRepository.GetAsync(x => x.Question == "Gland tight?")).ParentId);
        }

        [Fact]
        public async Task A_bad_cell_gives_an_excel_error_at_its_row_and_column()
        {
            using var app = Start();
            using var service = app.Resolve<IProjectImportExportService>();
            using var workbook = new XLWorkbook(await service.CreateExcelTemplateAsync());
            var sheet = workbook.Worksheet(1);
            FillRow(sheet, 3, "E-1", "");
            FillRow(sheet, 4, "E-2", "");
            var badCol = Col(sheet, "Equipment", ItrName(nameof(Equipment.IsAssembly)));
            // A value that cannot be read as a boolean.
            sheet.Cell(4, badCol).SetValue("maybe");

            var error = await Assert.ThrowsAsync<ExcelException>(() => ImportAsync(app, Save(workbook)));
            // The error reports the exact cell: row 4 and the IsAssembly column.
            Assert.Equal((4, badCol), (error.Row, error.Col));
        }

        [Fact]
        public async Task Ex_register_keeps_ids_and_sub_equipment_on_reimport_and_punch_list_lists_failed_answers()
        {
            byte[] register;
            using (var app = Start())
            {
                var tree = await CreateProjectAsync(app);
                using var excel = app.Resolve<IExcelService>();
                using var stream = new MemoryStream();
                await excel.ExportAsync(tree.Project, new[] { tree.Workpack }, stream, default);
                register = stream.ToArray();

                using var punchList = new MemoryStream();
                await excel.ExportPunchListAsync(tree.Project, new[] { tree.Workpack }, punchList, default);
                var sheet = new XLWorkbook(new MemoryStream(punchList.ToArray())).Worksheet(1);
                // Two header rows plus one row for the only failed answer; the OK answer is not
                // listed.
                Assert.Equal(3, sheet.LastRowUsed().RowNumber());
                Assert.Equal("007", sheet.Cell(3, 1).GetString());
                var failure = sheet.Row(3).CellsUsed().Select(x => x.GetString()).TakeLast(4);
                // The last four cells are the question, "N/A", the comment and the photo's file
                // name, which is its MergeId plus ".jpg".
                Assert.Equal(new[] { "Cable glands tight?", "N/A", "Gland loose", tree.Photo.MergeId + ".jpg" }, failure);
            }

            using (var app = Start())
            {
                // Reimporting the register in a fresh app creates project P-1 again.
                Assert.Equal("P-1", (await ImportAsync(app, register)).MergeId);
                using var uow = app.Resolve<IUnitOfWork>();
                var equipment = (await uow.EquipmentRepository.GetAsync()).ToList();
                var top = Assert.Single(equipment, x => x.MergeId == "007");
                Assert.Equal("Acme", top.Manufacturer);
                // The manufacturer and the link from 007-A to 007 survive the round trip.
                Assert.Equal(top.Id, Assert.Single(equipment, x => x.MergeId == "007-A").ParentId);
            }
        }

        [Fact]
        public async Task Project_zip_imports_on_another_phone_and_merges_when_imported_again()
        {
            byte[] zip;
            string answerId;
            using (var app = Start())
            {
                var tree = await CreateProjectAsync(app);
                answerId = tree.Photo.ParentId;
                using var service = app.Resolve<IProjectImportExportService>();
                var photoPath = app.Resolve<IAttachmentService>().GetAbsolutePath(tree.Photo);
                // Media (photo and thumbnail) plus 3,000,000 bytes per top-level equipment.
                Assert.Equal(2 * new FileInfo(photoPath).Length + 3_000_000, await service.CalculateEstimatedZipSizeAsync(tree.Project, new[] { tree.Workpack }, true, default));

                var options = new ExportOptions { IsPremiumUser = true, GenerateItrDocuments = true };
                zip = File.ReadAllBytes(await service.ExportProjectAsync(tree.Project, new[] { tree.Workpack }, new UserDetails(), options, null, default));
                using var archive = new ZipArchive(new MemoryStream(zip));
                var entries = archive.Entries.Select(x => x.Name).ToList();
                // Apart from the ITR files, the zip holds the register, project.json, the punch
                // list and the photo file.
                Assert.Equal(new[] { "exregister.xlsx", "project.json", "punchlist.xlsx", Path.GetFileName(photoPath) }.OrderBy(x => x), entries.Where(x => !x.StartsWith("ITR_")).OrderBy(x => x));
                // One ITR file, named after equipment 007, because only 007 has an inspection.
                Assert.StartsWith("ITR_007_", Assert.Single(entries, x => x.StartsWith("ITR_")));
            }

            using (var app = Start())
            {
                var first = new ProjectImportStatisticsContainer();
                var second = new ProjectImportStatisticsContainer();
                // The same zip is imported twice into the same app, each time with new statistics
                // and a new service.
                foreach (var stats in new[] { first, second })
                {
                    using var service = app.Resolve<IProjectImportExportService>();
                    Assert.Equal("P-1", (await service.ImportProjectAsync(new MemoryStream(zip), stats, null, default)).MergeId);
                }

                // The first import inserts everything: one project, one workpack, two equipment
                // and one inspection.
                Assert.Equal((1, 0, 1, 0, 2, 0, 1), (first.ImportedProjects, first.MergedProjects, first.ImportedWorkpacks, first.MergedWorkpacks, first.ImportedEquipments, first.MergedEquipments, first.ImportedInspections));
                // The second import merges the project, the workpack and both equipment, and
                // inserts no inspection.
                Assert.Equal((0, 1, 0, 1, 0, 2, 0), (second.ImportedProjects, second.MergedProjects, second.ImportedWorkpacks, second.MergedWorkpacks, second.ImportedEquipments, second.MergedEquipments, second.ImportedInspections));
                using var uow = app.Resolve<IUnitOfWork>();
                var equipment = (await uow.EquipmentRepository.GetAsync()).ToList();
                Assert.Equal(equipment.Single(x => x.MergeId == "007").Id, equipment.Single(x => x.MergeId == "007-A").ParentId);
                // The answers are not doubled by the second import.
                Assert.Equal(2, (await uow.InspectionAnswerRepository.GetAsync()).Count());
                var photo = Assert.Single(await uow.AttachmentRepository.GetAsync());
                // The photo keeps the answer's Id as its parent across phones, and its thumbnail
                // is written on import.
                Assert.Equal(answerId, photo.ParentId);
                Assert.True(File.Exists(app.Resolve<IAttachmentService>().GetAbsoluteThumbnailPath(photo)));
            }
        }

        [Fact]
        public async Task Itr_and_exvd_show_the_records_with_a_watermark_only_without_subscription()
        {
            using var app = Start();
            var tree = await CreateProjectAsync(app);
            // A base64 value that the report must embed as a PNG data URI.
            app.Settings.CompanyLogo = "TE9HTw==";
            var user = new UserDetails { FirstName = "Ann", LastName = "Lee" };
            using var itr = app.Resolve<IItrBuilderService>();
            // The last argument false gives the watermarked report, true the one without.
            var free = File.ReadAllText(await itr.CreatePdfReportAsync(tree.Inspection, user, false));
            var paid = File.ReadAllText(await itr.CreatePdfReportAsync(tree.Inspection, user, true));

            // The "PLI #1" text uses a non-breaking space, and the photo is embedded as base64 of
            // PhotoBytes.
            foreach (var text in new[] { "Acme", "Cable glands tight?", "PLI\u00A0#1: Cable glands tight? Gland loose", "007-A", "Ann Lee", "data:image/png;base64,TE9HTw==", Convert.ToBase64String(PhotoBytes) })
                Assert.Contains(text, free);
            Assert.Contains("background-image", free);
            Assert.DoesNotContain("background-image", paid);

            using var uow = app.Resolve<IUnitOfWork>();
            var container = await uow.BuildTreeAsync(tree.Project, new[] { tree.Workpack });
            using var exvd = app.IoC.IoCConstruct<TestExvdBuilderService>();
            // The HTML ExVd report of this tree fits on one page.
            var (file, pages) = await exvd.GenerateHtmlExvdReportAsync(container, new[] { tree.Workpack }, user, true, default);
            Assert.Equal(1, pages);
            Assert.Contains("<td>007-A</td>", File.ReadAllText(file));
            // The full report writes a file through the test PDF step.
            Assert.True(File.Exists(await exvd.GenerateExvdReportAsync(container, new[] { tree.Workpack }, user, true, default)));
        }

        /// <summary>
        /// Written as gland.jpg by CreateProjectAsync and looked for, in base64, inside the ITR
        /// report.
        /// </summary>
        internal static readonly byte[] PhotoBytes = { 1, 2, 3, 4 };

        internal static DataApp Start()
        {
            var app = DataApp.Start();
            // Registered after DataApp.Start so these take the place of the module registrations
            // for the two interfaces.
            app.IoC.RegisterSingleton<IPhotoService>(new TestPhotoService());
            app.IoC.RegisterType<IItrBuilderService, TestItrBuilderService>();
            return app;
        }

        internal static async Task<(Project Project, Workpack Workpack, Inspection Inspection, Attachment Photo)> CreateProjectAsync(DataApp app)
        {
            using var uow = app.Resolve<IUnitOfWork>();
            var project = new Project { MergeId = "P-1", Name = "Plant" };
            await uow.ProjectRepository.InsertAsync(project);
            var workpack = new Workpack { ParentId = project.Id, MergeId = "W-1" };
            await uow.WorkpackRepository.InsertAsync(workpack);
            var top = new Equipment { ParentId = workpack.Id, MergeId = "007", Manufacturer = "Acme" };
            await uow.EquipmentRepository.InsertAsync(top);
            await uow.EquipmentRepository.InsertAsync(new Equipment { ParentId = top.Id, MergeId = "007-A" });
            var inspection = new Inspection { ParentId = top.Id, State = InspectionState.ClosedLocal, Result = InspectionResult.Failed };
            inspection.SetEquipment(top);
            await uow.InspectionRepository.InsertAsync(inspection);
            // The OK answer comes first, so both answers exist by the time the method returns at
            // the failed one.
            foreach (var (result, question, comment) in new[] { (InspectionResult.Ok, "Enclosure undamaged?", null), (InspectionResult.Failed, "Cable glands tight?", "Gland loose") })
            {
                var answer = new InspectionAnswer { ParentId = inspection.Id, InspectionResult = result, Comment = comment };
                answer.SetInsectionQuestion(new InspectionQuestion { QuestionGroupHeader = "General", Question = question });
                await uow.InspectionAnswerRepository.InsertAsync(answer);
                if (result == InspectionResult.Failed)
                {
                    var file = Path.Combine(app.Folder, "gland.jpg");
                    File.WriteAllBytes(file, PhotoBytes);
                    // The photo's parent is the failed answer, which the punch list and the zip
                    // import check.
                    var photo = await app.Resolve<IAttachmentService>().AddFileAsync(file, answer.Id, AttachmentType.Photo, "tester");
                    return (project, workpack, inspection, photo);
                }
            }

            // Not reached with the data above, since the second answer always fails and returns.
            throw new InvalidOperationException();
        }

        private static async Task<Project> ImportAsync(DataApp app, byte[] workbook)
        {
            using var excel = app.Resolve<IExcelService>();
            // The import is awaited before the using declaration disposes the service.
            return await excel.ImportAsync(new MemoryStream(workbook), default);
        }

        private static byte[] Save(XLWorkbook workbook)
        {
            using var stream = new MemoryStream();
            // The workbook is saved to memory so it can be imported without a file.
            workbook.SaveAs(stream);
            return stream.ToArray();
        }

        /// <summary>
        /// One data row: project P-1, workpack W-1 and the equipment, with the cells that must not be blank.
        /// </summary>
        private static void FillRow(IXLWorksheet sheet, int row, string equipmentId, string parentId)
        {
            sheet.Cell(row, Col(sheet, "Project", "RenreRix Project ID*")).SetValue("P-1");
            sheet.Cell(row, Col(sheet, "Workpack", "Workpack ID")).SetValue("W-1");
            // A due date is filled in because the row must not have it blank.
            sheet.Cell(row, Col(sheet, "Workpack", "Due Date")).SetValue(new DateTime(2030, 1, 31));
            sheet.Cell(row, Col(sheet, "Equipment", ItrName(nameof(Equipment.MergeId)))).SetValue(equipmentId);
            sheet.Cell(row, Col(sheet, "Equipment", ItrName(nameof(Equipment.IsAssembly)))).SetValue("False");
            sheet.Cell(row, Col(sheet, "Equipment", ItrName(nameof(Equipment.HasAssociatedApparatus)))).SetValue("False");
            // An empty parent Id makes the row a top-level equipment under the workpack.
            sheet.Cell(row, Col(sheet, "Equipment", "Parent Id")).SetValue(parentId);
        }

        /// <summary>
        /// Returns the column header text given by the ITRField attribute of an Equipment property,
        /// and throws if the property or the attribute is missing.
        /// </summary>
        private static string ItrName(string equipmentProperty) => typeof(Equipment).GetProperty(equipmentProperty).GetCustomAttribute<ITRFieldAttribute>().Name;

        /// <summary>
        /// The column of a header (row 2) within a section (row 1).
        /// </summary>
        private static int Col(IXLWorksheet sheet, string section, string header)
        {
            // Finds the section's first column in row 1, throwing if the section is missing.
            var start = sheet.Row(1).CellsUsed().First(x => x.GetString() == section).Address.ColumnNumber;
            // Searches row 2 only from that column onward, so a header with the same name in an
            // earlier section is skipped. If "Equipment" starts at column 10, "Parent Id" is
            // looked for from column 10 on.
            return sheet.Row(2).CellsUsed().First(x => x.Address.ColumnNumber >= start && x.GetString() == header).Address.ColumnNumber;
        }

        /// <summary>
        /// The renderers write the HTML they are given.
        /// </summary>
        public class TestItrBuilderService : AItrBuilderService
        {
            public TestItrBuilderService(IFileSystem fileSystem, IUnitOfWork uow, IAttachmentService attachmentService, IExcelService excelService, ISettingService settingService)
                : base(fileSystem, uow, attachmentService, excelService, settingService)
            {
            }

            protected override Task<string> CreatePdfFileAsync(string pdfFileName, int pages, string htmlContent, CancellationToken cancellationToken = default)
            {
                // Writes the HTML under the PDF file name, so tests can read the report as text.
                File.WriteAllText(pdfFileName, htmlContent);
                return Task.FromResult(pdfFileName);
            }
        }

        public class TestExvdBuilderService : AExvdBuilderService
        {
            public TestExvdBuilderService(ISettingService settingService, IFileSystem fileSystem, IUnitOfWork uow, IAttachmentService attachmentService, IExcelService excelService)
                : base(settingService, fileSystem, uow, attachmentService, excelService)
            {
            }

            protected override Task<string> CreatePdfFileAsync(string pdfFileName, int pages, string htmlContent, bool openPreview = false, CancellationToken cancellationToken = default)
            {
                // Same as the ITR builder: the HTML goes unchanged into the file the report's
                // caller receives.
                File.WriteAllText(pdfFileName, htmlContent);
                return Task.FromResult(pdfFileName);
            }
        }
    }
}
