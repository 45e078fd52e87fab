/*
 * Moves projects, workpacks and equipment between the repositories and an xlsx workbook through
 * ClosedXML, and can also write a punch list of failed inspection answers. The constructor
 * reflects once over Project, Workpack and Equipment to pick the properties that become columns.
 * Export and import both use these ordered lists, so the columns match in both directions.
 * ExportAsync walks the tree built by the unit of work and writes one row per equipment, with its
 * project and workpack repeated beside it. ImportAsync reads such rows from row 3 on and merges
 * each entity and its custom questions row by row. SetCellValue and SetPropertyValue convert
 * single values each way, and any failure other than cancellation leaves as an ExcelException
 * carrying the row and column reached.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using ClosedXML.Excel;
using RenreRix.Data.Attributes;
using RenreRix.Data.Entities;
using RenreRix.Data.ImportExport.Exceptions;
using RenreRix.Data.Repositories;
using RenreRix.Data.Services;
using MvvmCross.Localization;
using Newtonsoft.Json;

namespace RenreRix.Data.ImportExport
{
	using System.IO;

	/// <summary>
    /// Export/Import Excel, format: xlsx
    /// </summary>
    public class ExcelService : IExcelService, IDisposable
    {
        /// <summary>
        /// Used to clear orphaned entities before an import and to resolve the file path of the
        /// photo shown in the punch list.
        /// </summary>
        protected readonly IAttachmentService attachmentService;
        /// <summary>
        /// Supplies the localized group headers given to imported custom questions.
        /// </summary>
        protected readonly IMvxTextProvider textProvider;
        /// <summary>
        /// Owned by this service: Dispose disposes it and sets it to null, so the caller must not
        /// keep using the instance it passed in.
        /// </summary>
        protected IUnitOfWork uow;
        protected bool disposed;

        /// <summary>
        /// Column definitions per entity type, filled once in the constructor and shared by import
        /// and both exports. Their order is the column order of every sheet this class reads or
        /// writes, so changing an OrderId or adding a marked property shifts the columns of files
        /// written earlier.
        /// </summary>
        private List<PropertyInfo> projectPropertyInfos;
        private List<PropertyInfo> workpackPropertyInfos;
        private List<PropertyInfo> equipmentPropertyInfos;

        public ExcelService(IAttachmentService attachmentService, IMvxTextProvider textProvider, IUnitOfWork uow)
        {
            this.uow = uow;
            this.textProvider = textProvider;
            this.attachmentService = attachmentService;

            // Fix issue with relative uri
            // https://stackoverflow.com/questions/3761220/system-uriformatexception-invalid-uri-invalid-port-specified
            var type = typeof(Uri);
            // Looked up by name among the non-public static fields of Uri; where the running
            // runtime has no such field, the null-conditional below skips the assignment.
            var fieldInfo = type.GetField("useDotNetRelativeOrAbsolute", BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.GetField);
            fieldInfo?.SetValue(null, true);

            // Keeps a property only if it carries ITRFieldAttribute, has a setter and is not an
            // attachment field, so attachments never get a column.
            bool PropertyFilter(PropertyInfo x) => x.GetCustomAttribute<ITRFieldAttribute>() != null && x.CanWrite && x.GetCustomAttribute<ITRFieldAttribute>().FieldType != ITRFieldType.Attachment;

            // Sorted by the attribute's OrderId; properties with equal OrderId keep reflection
            // order, since OrderBy is a stable sort.
            projectPropertyInfos = typeof(Project).GetProperties().Where(PropertyFilter).OrderBy(x => x.GetCustomAttribute<ITRFieldAttribute>()?.OrderId).ToList();
            workpackPropertyInfos = typeof(Workpack).GetProperties().Where(PropertyFilter).OrderBy(x => x.GetCustomAttribute<ITRFieldAttribute>()?.OrderId).ToList();
            equipmentPropertyInfos = typeof(Equipment).GetProperties().Where(PropertyFilter).OrderBy(x => x.GetCustomAttribute<ITRFieldAttribute>()?.OrderId).ToList();
        }

        /// <summary>
        /// Reads the first worksheet and returns the Project built from the last data row. If
        /// anything other than cancellation fails, it throws an ExcelException naming the row and
        /// column being read.
        /// </summary>
        public async Task<Project> ImportAsync(Stream stream, CancellationToken cancellationToken)
        {
            cancellationToken.ThrowIfCancellationRequested();

            // Runs before the workbook is opened, so the cleanup happens even when the file later
            // turns out to be empty or malformed.
            await attachmentService.CleanupOrphanedEntitiesAsync(cancellationToken).ConfigureAwait(false);

            var col = 1;
            // Rows 1 and 2 are the two header rows written by ExportAsync. col and row live
            // outside the try so the catch can report where reading stopped.
            var row = 3;

            try
            {
                Project project = null;

                using var importWorkbook = new XLWorkbook(stream);
                var importWorksheet = importWorkbook.Worksheets.First();

                // Has to be atleast 1 or a table is not available -> bug
                if (importWorksheet.LastRowUsed().RowNumber() == 2)
                    throw new ExcelException(row, col, "Excel is empty");

                // Each row carries a full copy of a project, a workpack and one equipment. Example
                // with 3 project, 2 workpack and 4 equipment properties: project in 1-3, project
                // questions in 4, workpack in 5-6, workpack questions in 7, equipment in 8-11,
                // parent MergeId in 12 and equipment questions in 13.
                for (; row <= importWorksheet.LastRowUsed().RowNumber(); row++)
                {
                    cancellationToken.ThrowIfCancellationRequested();

                    col = 1;

                    // Project
                    project = new Project();
                    // A new Project is filled from every row, so a project repeated on many rows
                    // is merged once per row, and the last row's values are what the method
                    // returns.
                    foreach (var propertyInfo in projectPropertyInfos)
                    {
                        var value = importWorksheet.Cell(row, col).Value;
                        SetPropertyValue(propertyInfo, project, value);

                        col++;
                    }

                    // A row without a MergeId aborts the import. MergeAsync has already been
                    // called for all earlier rows by then.
                    if (string.IsNullOrEmpty(project.MergeId))
                    {
                        throw new Exception("Project Id empty");
                    }

                    project.UpdatedAt = DateTime.UtcNow;

                    // Merged before its questions are enumerated, so each question's ParentId
                    // reads project.Id as it stands after the merge; the Select below is lazy and
                    // only runs in the foreach.
                    await uow.ProjectRepository.MergeAsync(project).ConfigureAwait(false);

                    // The cell must hold a JSON array of strings, as ExportAsync writes it; "[]"
                    // or a blank cell means no questions.
                    var projectQuestionStrings = importWorksheet.Cell(row, col).GetString();
                    // Text that is not a JSON array of strings makes DeserializeObject throw,
                    // which is reported as an ExcelException for this column.
                    var projectQuestions = (JsonConvert.DeserializeObject<List<string>>(projectQuestionStrings) ?? new List<string>()).Select(x => new InspectionQuestion
                    {
                        ParentId = project.Id,
                        QuestionGroupHeader = textProvider.GetText(null, null, "inspection_question_custom_group_header_project"),
                        Question = x
                    });

                    foreach (var question in projectQuestions)
                    {
                        await uow.InspectionQuestionRepository.MergeAsync(question).ConfigureAwait(false);
                    }

                    // Steps over the project questions column to the first workpack column.
                    col++;

                    // Workpack
                    var workpack = new Workpack();
                    foreach (var propertyInfo in workpackPropertyInfos)
                    {
                        var value = importWorksheet.Cell(row, col).Value;
                        SetPropertyValue(propertyInfo, workpack, value);

                        col++;
                    }
                    // Set after the property loop, so the link always points at this row's
                    // project.
                    workpack.ParentId = project.Id;

                    if (string.IsNullOrEmpty(workpack.MergeId))
                    {
                        throw new Exception("Workpack Id empty");
                    }

                    workpack.UpdatedAt = DateTime.UtcNow;

                    await uow.WorkpackRepository.MergeAsync(workpack).ConfigureAwait(false);

                    // Uses the same JSON-array format as the project questions; the questions are
                    // attached to the merged workpack.
                    var workpackQuestionStrings = importWorksheet.Cell(row, col).GetString();
                    var workpackQuestions = (JsonConvert.DeserializeObject<List<string>>(workpackQuestionStrings) ?? new List<string>()).Select(x => new InspectionQuestion
                    {
                        ParentId = workpack.Id,
                        QuestionGroupHeader = textProvider.GetText(null, null, "inspection_question_custom_group_header_workpack"),
                        Question = x
                    });

                    foreach (var question in workpackQuestions)
                    {
                        await uow.InspectionQuestionRepository.MergeAsync(question);
                    }

                    col++;

                    // Equipment
                    var equipment = new Equipment();
                    foreach (var propertyInfo in equipmentPropertyInfos)
                    {
                        var value = importWorksheet.Cell(row, col).Value;
                        SetPropertyValue(propertyInfo, equipment, value);

                        col++;
                    }

                    // Equipment parent
                    var equipmentParentMergeId = importWorksheet.Cell(row, col).GetString();
                    col++;
                    // An empty cell puts the equipment directly under the workpack, which is what
                    // ExportAsync writes when the equipment's parent is not another equipment of
                    // the same workpack.
                    if (string.IsNullOrEmpty(equipmentParentMergeId))
                    {
                        equipment.ParentId = workpack.Id;
                    }
                    else
                    {
                        // A non-empty cell names the MergeId of another equipment under this row's
                        // workpack, looked up among equipment already merged. The parent's row
                        // must therefore come before the child's row; ExportAsync writes top-level
                        // equipment ahead of sub-equipment within each workpack, which gives that
                        // order.
                        var equipments = await uow.EquipmentRepository.GetEntitiesForParentIdsAsync(new List<string> { workpack.Id }, false);
                        // First throws when no equipment has that MergeId, which ends the import
                        // with an ExcelException.
                        var equipmentParent = equipments.First(x => x.MergeId == equipmentParentMergeId);
                        equipment.ParentId = equipmentParent.Id;
                    }

                    if (string.IsNullOrEmpty(equipment.MergeId))
                    {
                        throw new Exception("Equipment Id empty");
                    }

                    equipment.UpdatedAt = DateTime.UtcNow;

                    await uow.EquipmentRepository.MergeAsync(equipment).ConfigureAwait(false);

                    // Equipment question
                    var equipmentQuestionStrings = importWorksheet.Cell(row, col).GetString();
                    var equipmentQuestions = (JsonConvert.DeserializeObject<List<string>>(equipmentQuestionStrings) ?? new List<string>()).Select(x => new InspectionQuestion
                    {
                        ParentId = equipment.Id,
                        QuestionGroupHeader = textProvider.GetText(null, null, "inspection_question_custom_group_header_equipment"),
                        Question = x
                    });

                    foreach (var question in equipmentQuestions)
                    {
                        await uow.InspectionQuestionRepository.MergeAsync(question);
                    }

                    // Called only after the equipment and all its custom questions have been
                    // merged.
                    await equipment.UpdateInspectionsForEquipmentAsync().ConfigureAwait(false);

                    col++;
                }

                // If the last used row is 1, the empty check above does not fire and the loop
                // never runs, so null is returned.
                return project;
            }
            catch (OperationCanceledException)
            {
                // Cancellation passes through unwrapped, so callers can tell it apart from a bad
                // file.
                throw;
            }
            catch (Exception ex)
            {
                // row and col hold the position reached when the failure happened, and the
                // original exception is kept as the inner exception.
                throw new ExcelException(row, col, ex.Message, ex);
            }
        }

        /// <summary>
        /// Writes two header rows and then one row per equipment of the given workpacks into a new
        /// workbook, which is saved to the stream; the columns follow the order ImportAsync reads.
        /// </summary>
        public async Task ExportAsync(Project project, IEnumerable<Workpack> workpacks, Stream stream, CancellationToken cancellationToken)
        {
            var col = 1;
            var row = 1;
            try
            {
                cancellationToken.ThrowIfCancellationRequested();

                using var workbook = new XLWorkbook();
                var worksheet = workbook.Worksheets.Add("Ex Register");

                #region Header
                worksheet.Cell(row, col).Style.Fill.BackgroundColor = XLColor.LightBlue;
                worksheet.Cell(row, col).Style.Alignment.SetHorizontal(XLAlignmentHorizontalValues.Center);
                worksheet.Cell(row, col).Value = "Project";
                // Spans Count + 1 cells, covering the project columns plus the custom questions
                // column. The Equipment title below spans Count + 2 cells to include the parent
                // and questions columns.
                worksheet.Range(row, col, row, col + projectPropertyInfos.Count()).Merge();
                foreach (var propertyInfo in projectPropertyInfos)
                {
                    worksheet.Cell(row, col).Style.Alignment.SetHorizontal(XLAlignmentHorizontalValues.Center);

                    worksheet.Cell(row + 1, col).Style.Fill.BackgroundColor = XLColor.LightBlue;
                    var attribute = propertyInfo.GetCustomAttribute<ITRFieldAttribute>();
                    worksheet.Cell(row + 1, col).Value = attribute.Name;
                    col++;
                }
                worksheet.Cell(row + 1, col).Style.Fill.BackgroundColor = XLColor.LightBlue;
                // Header only; the data cells below hold the JSON array of question texts.
                worksheet.Cell(row + 1, col).Value = "Custom questions";
                col++;

                worksheet.Cell(row, col).Style.Fill.BackgroundColor = XLColor.LightGreen;
                worksheet.Cell(row, col).Style.Alignment.SetHorizontal(XLAlignmentHorizontalValues.Center);
                worksheet.Cell(row, col).Value = "Workpack";
                worksheet.Range(row, col, row, col + workpackPropertyInfos.Count()).Merge();
                foreach (var propertyInfo in workpackPropertyInfos)
                {
                    worksheet.Cell(row + 1, col).Style.Fill.BackgroundColor = XLColor.LightGreen;
                    var attribute = propertyInfo.GetCustomAttribute<ITRFieldAttribute>();
                    worksheet.Cell(row + 1, col).Value = attribute.Name;
                    col++;
                }
                worksheet.Cell(row + 1, col).Style.Fill.BackgroundColor = XLColor.LightGreen;
                worksheet.Cell(row + 1, col).Value = "Custom questions";
                col++;

                worksheet.Cell(row, col).Style.Fill.BackgroundColor = XLColor.LightGray;
                worksheet.Cell(row, col).Style.Alignment.SetHorizontal(XLAlignmentHorizontalValues.Center);
                worksheet.Cell(row, col).Value = "Equipment";
                worksheet.Range(row, col, row, col + equipmentPropertyInfos.Count() + 1).Merge();
                foreach (var propertyInfo in equipmentPropertyInfos)
                {
                    worksheet.Cell(row + 1, col).Style.Fill.BackgroundColor = XLColor.LightGray;
                    var attribute = propertyInfo.GetCustomAttribute<ITRFieldAttribute>();
                    worksheet.Cell(row + 1, col).Value = attribute.Name;
                    col++;
                }

                worksheet.Cell(row + 1, col).Style.Fill.BackgroundColor = XLColor.LightGray;
                worksheet.Cell(row + 1, col).Value = "Parent Id";
                col++;
                worksheet.Cell(row + 1, col).Style.Fill.BackgroundColor = XLColor.LightGray;
                worksheet.Cell(row + 1, col).Value = "Custom questions";
                col++;

                // Data rows start at row 3, the row where ImportAsync starts reading.
                row += 2;
                #endregion

                var projectContainer = await uow.BuildTreeAsync(project, workpacks, cancellationToken).ConfigureAwait(false);

                foreach (var workpackContainer in projectContainer.WorkpackContainers)
                {
                    cancellationToken.ThrowIfCancellationRequested();

                    var currentWorkpack = workpackContainer.Workpack;

                    // Top-level equipment come first, followed by their direct sub-equipment; only
                    // one level of SubEquipmentContainers is read, and Union removes duplicate
                    // entries. A workpack with no equipment yields no row.
                    var workpackEquipments = workpackContainer.EquipmentContainers.Union(workpackContainer.EquipmentContainers.SelectMany(x => x.SubEquipmentContainers)).ToList();

                    foreach (var equipmentContainer in workpackEquipments)
                    {
                        cancellationToken.ThrowIfCancellationRequested();

                        var equipment = equipmentContainer.Equipment;

                        // Every equipment row repeats the full project and workpack columns, which
                        // is why ImportAsync merges the project and workpack again on each row.
                        col = 1;

                        #region Export Project
                        foreach (var propertyInfo in projectPropertyInfos)
                        {
                            SetCellValue(worksheet.Cell(row, col), propertyInfo, project);

                            col++;
                        }

                        // Only the question texts are written, as a JSON array of strings, which
                        // is the format ImportAsync parses back.
                        var projectQuestions = JsonConvert.SerializeObject(projectContainer.Questions.Select(x => x.Question).ToList());
                        worksheet.Cell(row, col).Value = projectQuestions;
                        col++;
                        #endregion

                        #region Export workpack
                        foreach (var propertyInfo in workpackPropertyInfos)
                        {
                            SetCellValue(worksheet.Cell(row, col), propertyInfo, currentWorkpack);

                            col++;
                        }

                        var workpackQuestions = JsonConvert.SerializeObject(workpackContainer.Questions.Select(x => x.Question).ToList());
                        worksheet.Cell(row, col).Value = workpackQuestions;
                        col++;
                        #endregion

                        #region Export equipment
                        foreach (var propertyInfo in equipmentPropertyInfos)
                        {
                            SetCellValue(worksheet.Cell(row, col), propertyInfo, equipment);

                            col++;
                        }

                        // Find parent -> place MergeId, else empty
                        var equipmentParent = workpackEquipments.FirstOrDefault(x => x.Equipment.Id == equipment.ParentId);
                        worksheet.Cell(row, col).SetValue(equipmentParent?.Equipment?.MergeId ?? string.Empty);
                        col++;

                        var equipmentQuestions = JsonConvert.SerializeObject(equipmentContainer.Questions.Select(x => x.Question).ToList());
                        worksheet.Cell(row, col).Value = equipmentQuestions;
                        col++;
                        #endregion

                        row++;
                    }
                }

                cancellationToken.ThrowIfCancellationRequested();

                // The stream is only written after every row is built, so a failure or
                // cancellation before this point leaves the stream untouched.
                workbook.SaveAs(stream);
            }
            catch (OperationCanceledException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new ExcelException(row, col, ex.Message, ex);
            }
        }

        /// <summary>
        /// Writes one row per failed answer of each equipment's most recently updated locally
        /// closed inspection. The equipment columns come first, followed by question, fault
        /// category, comment and photo name. ImportAsync does not read this layout.
        /// </summary>
        public async Task ExportPunchListAsync(Project project, IEnumerable<Workpack> workpacks, Stream stream, CancellationToken cancellationToken)
        {
            var col = 1;
            var row = 1;
            try
            {
                cancellationToken.ThrowIfCancellationRequested();

                using var workbook = new XLWorkbook();
                var worksheet = workbook.Worksheets.Add("Ex Register");

                #region Headers

                worksheet.Cell(row, col).Style.Fill.BackgroundColor = XLColor.LightGray;
                worksheet.Cell(row, col).Style.Alignment.SetHorizontal(XLAlignmentHorizontalValues.Center);
                worksheet.Cell(row, col).Value = "Equipment";
                // Count - 1 makes the Equipment title span exactly the equipment columns; the
                // Failure title below spans col to col + 3, its four columns.
                worksheet.Range(row, col, row, col + equipmentPropertyInfos.Count() - 1).Merge();

                foreach (var propertyInfo in equipmentPropertyInfos)
                {
                    cancellationToken.ThrowIfCancellationRequested();

                    worksheet.Cell(row + 1, col).Style.Fill.BackgroundColor = XLColor.LightGray;
                    var attribute = propertyInfo.GetCustomAttribute<ITRFieldAttribute>();
                    worksheet.Cell(row + 1, col).Value = attribute.Name;
                    col++;
                }

                worksheet.Cell(row, col).Style.Fill.BackgroundColor = XLColor.Yellow;
                worksheet.Cell(row, col).Style.Alignment.SetHorizontal(XLAlignmentHorizontalValues.Center);
                worksheet.Cell(row, col).Value = "Failure";
                worksheet.Range(row, col, row, col + 3).Merge();
                worksheet.Cell(row + 1, col).Style.Fill.BackgroundColor = XLColor.Yellow;
                worksheet.Cell(row + 1, col).Value = "Question";
                col++;
                worksheet.Cell(row + 1, col).Style.Fill.BackgroundColor = XLColor.Yellow;
                worksheet.Cell(row + 1, col).Value = "Fault Category";
                col++;
                worksheet.Cell(row + 1, col).Style.Fill.BackgroundColor = XLColor.Yellow;
                worksheet.Cell(row + 1, col).Value = "Comment";
                col++;
                worksheet.Cell(row + 1, col).Style.Fill.BackgroundColor = XLColor.Yellow;
                worksheet.Cell(row + 1, col).Value = "Photo";
                col++;

                row += 2;
                #endregion

                var projectContainer = await uow.BuildTreeAsync(project, workpacks, cancellationToken).ConfigureAwait(false);
                foreach (var workpackContainer in projectContainer.WorkpackContainers)
                {
                    cancellationToken.ThrowIfCancellationRequested();

                    var currentWorkpack = workpackContainer.Workpack;

                    var workpackEquipments = workpackContainer.EquipmentContainers.Union(workpackContainer.EquipmentContainers.SelectMany(x => x.SubEquipmentContainers)).ToList();

                    foreach (var equipmentContainer in workpackEquipments)
                    {
                        cancellationToken.ThrowIfCancellationRequested();

                        var equipment = equipmentContainer.Equipment;

                        // Only inspections in ClosedLocal state count, and after sorting by
                        // UpdatedAt the last one is the latest.
                        var latestInspection = equipmentContainer.InspectionContainers.Where(x => x.Inspection.State == InspectionState.ClosedLocal).OrderBy(x => x.Inspection.UpdatedAt).LastOrDefault();

                        // Equipment without such an inspection gets no row. So does equipment
                        // whose latest closed inspection has no failed answers, since the loop
                        // below then runs zero times.
                        if (latestInspection == null) continue;

                        var inspectionId = latestInspection?.Inspection.Id;
                        var failures = latestInspection.InspectionAnswerContainers.Where(x => x.InspectionAnswer.InspectionResult == InspectionResult.Failed).ToList();

                        # region foreach answer
                        for (var i = 0; i < failures.Count; i++)
                        {
                            cancellationToken.ThrowIfCancellationRequested();

                            var failureContainer = failures[i];
                            var failure = failureContainer.InspectionAnswer;

                            col = 1;

                            # region Export equipment
                            // The equipment columns are repeated on each failure row of the same
                            // equipment.
                            foreach (var propertyInfo in equipmentPropertyInfos)
                            {
                                SetCellValue(worksheet.Cell(row, col), propertyInfo, equipment);

                                col++;
                            }

                            # endregion

                            #region Export failures

                            // Question
                            worksheet.Cell(row, col).Value = failure.GetInspectionQuestion().Question;
                            col++;

                            // Category
                            worksheet.Cell(row, col).Value = failure.FaultCategorization.GetDisplayAttribute().Description;
                            col++;

                            // Comment
                            worksheet.Cell(row, col).Value = failure.Comment;
                            col++;

                            // Photo
                            var firstAttachment = failureContainer.Attachments.FirstOrDefault();
                            // Only the first attachment is listed, as the last segment of its
                            // absolute path; DirectoryInfo serves only to take that name. The cell
                            // is empty when the answer has no attachments.
                            worksheet.Cell(row, col).Value = firstAttachment != null ? new DirectoryInfo(attachmentService.GetAbsolutePath(firstAttachment)).Name : string.Empty;
                            col++;

                            #endregion

                            row++;
                        }
                        #endregion
                    }
                }

                cancellationToken.ThrowIfCancellationRequested();

                workbook.SaveAs(stream);
            }
            catch (OperationCanceledException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new ExcelException(row, col, ex.Message, ex);
            }
        }

        /// <summary>
        /// Converts one cell value to the property's type and assigns it; only ImportAsync calls
        /// it. Any conversion failure propagates and becomes an ExcelException there.
        /// </summary>
        private void SetPropertyValue(PropertyInfo propertyInfo, BaseEntity entity, object value)
        {
            try
            {
                if (propertyInfo.PropertyType.IsEnum)
                {
                    // An empty enum cell leaves the property at its default, which matches
                    // SetCellValue writing a zero enum as an empty cell. The cast expects text,
                    // and Enum.Parse takes a case-sensitive member name or a numeric string.
                    if (!string.IsNullOrEmpty((string)value))
                    {
                        var convertedVal = Enum.Parse(propertyInfo.PropertyType, (string) value);
                        propertyInfo.SetValue(entity, convertedVal);
                    }
                }
                else if (propertyInfo.PropertyType == typeof(bool))
                {
                    // bool.Parse accepts True or False in any case; anything else, including an
                    // empty cell, throws.
                    propertyInfo.SetValue(entity, bool.Parse(value.ToString()));
                }
                else if (propertyInfo.PropertyType == typeof(DateTime))
                {
                    // Assigned without conversion, so the cell must already hold a DateTime;
                    // reflection rejects a value of any other type with an exception.
                    propertyInfo.SetValue(entity, value);
                }
                else if (propertyInfo.PropertyType == typeof(int))
                {
                    // Parses the text form: a numeric cell holding 5 gives "5" and parses, while
                    // an empty cell or 2.5 throws.
                    propertyInfo.SetValue(entity, int.Parse(value.ToString()));
                }
                else
                {
                    // Every other property type receives the text form, so it has to be a string
                    // property.
                    propertyInfo.SetValue(entity, value.ToString());
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Writes one property into a cell for both exports, choosing the cell type from the
        /// property type.
        /// </summary>
        private void SetCellValue(IXLCell cell, PropertyInfo propertyInfo, BaseEntity entity)
        {
            // Fix for issue with ClosedXML - 0 given to unset value on enum -> NumberFormatException
            try
            {
                var value = propertyInfo.GetValue(entity)?.ToString();
                if (propertyInfo.PropertyType.IsEnum && value == "0")
                {
                    value = "";
                }

                // Enums skip this block and are written as their name, or as empty text when the
                // value is zero.
                if (!propertyInfo.PropertyType.IsEnum)
                {
                    if (propertyInfo.PropertyType == typeof(bool))
                    {
                        cell.DataType = XLDataType.Boolean;
                        // Written as a formula so the cell holds a real Boolean; the return stops
                        // the assignment at the end from replacing it with text.
                        cell.FormulaR1C1 = (bool)propertyInfo.GetValue(entity) ? "=TRUE()" : "=FALSE()";
                        return; // Prevent override
                    }

                    if (propertyInfo.PropertyType == typeof(DateTime))
                    {
                        // The date goes in as its ToString text, which depends on the current
                        // culture.
                        cell.DataType = XLDataType.Text;
                    }
                    else if (propertyInfo.PropertyType == typeof(int))
                    {
                        cell.DataType = XLDataType.Number;
                    }
                    else
                    {
                        // Strings and all other types are written through SetValue and return
                        // early.
                        cell.SetValue(value);
                        return;
                    }
                }
                
                cell.Value = value;
            }
            catch (Exception)
            {
                throw;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// disposing is true only when called from Dispose(); the finalizer passes false, so it
        /// only marks the instance and leaves the unit of work alone. A second call does nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposed)
            {
                if (disposing)
                {
                    this.uow?.Dispose();
                    this.uow = null;
                }

                disposed = true;
            }
        }

        ~ExcelService()
        {
            Dispose(false);
        }
    }
}
