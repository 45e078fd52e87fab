/*
 * Builds an EXVD report from a project container and the chosen workpacks, using the user's
 * details and a premium flag. The report comes back either as a string or as an HTML file.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using RenreRix.Data.Azure.Entities;
using RenreRix.Data.Entities;
using RenreRix.Data.ImportExport.Models;

namespace RenreRix.Data.ImportExport
{
    public interface IExvdBuilderService : IDisposable
    {
        string FolderName { get; }
        Task<string> GenerateExvdReportAsync(ProjectContainer projectContainer, IEnumerable<Workpack> workpacks, UserDetails userDetails, bool premium,
            CancellationToken cancellationToken);

        /// <summary>
        /// The HTML variant returns an int Code alongside the file path, so callers should check
        /// Code and not rely on the path alone.
        /// </summary>
        Task<(string FilePath, int Code)> GenerateHtmlExvdReportAsync(ProjectContainer projectContainer, IEnumerable<Workpack> workpacks, UserDetails userDetails,
            bool isPremium,
            CancellationToken cancellationToken);
    }
}
