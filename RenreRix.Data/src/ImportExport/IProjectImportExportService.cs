/*
 * Coordinates project-level import and export. It creates an Excel template, exports a project
 * with selected workpacks under ExportOptions, imports a project from a stream, and estimates the
 * size of the export zip. Progress text goes to an IProgress<string>.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using RenreRix.Data.Azure.Entities;
using RenreRix.Data.Entities;
using RenreRix.Data.ImportExport.Models;

namespace RenreRix.Data.ImportExport
{
    public interface IProjectImportExportService : IDisposable
    {
        Task<string> CreateExcelTemplateAsync(CancellationToken cancellationToken = default);
        Task<string> ExportProjectAsync(Project project, IEnumerable<Workpack> workpacks, UserDetails userDetails, ExportOptions options,
            IProgress<string> progressReport, CancellationToken cancellationToken);
        /// <summary>
        /// The caller creates and passes in stats, so the caller holds that container both before
        /// and after the import.
        /// </summary>
        Task<Project> ImportProjectAsync(Stream stream, ProjectImportStatisticsContainer stats, IProgress<string> progressReport, CancellationToken cancellationToken);
        Task<long> CalculateEstimatedZipSizeAsync(Project project, IEnumerable<Workpack> workpacks, bool premium, CancellationToken cancellationToken);
    }
}
