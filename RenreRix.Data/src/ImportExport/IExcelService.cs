/*
 * Moves a Project to and from an Excel workbook held in a stream that the caller supplies. The
 * full export and the punch-list export both take the project together with the chosen workpacks.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using RenreRix.Data.Entities;

namespace RenreRix.Data.ImportExport
{
    public interface IExcelService : IDisposable
    {
        Task<Project> ImportAsync(Stream stream, CancellationToken cancellationToken);
        Task ExportAsync(Project project, IEnumerable<Workpack> workpacks, Stream stream, CancellationToken cancellationToken);
        Task ExportPunchListAsync(Project project, IEnumerable<Workpack> workpacks, Stream stream, CancellationToken cancellationToken);
    }
}
