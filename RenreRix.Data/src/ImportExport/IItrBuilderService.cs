/*
 * Produces PDF reports, either one per inspection or a batch for the workpacks in a project
 * container. Both take the user's details and a premium flag.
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
    public interface IItrBuilderService : IDisposable
    {
        string FolderName { get; }
        Task<string> CreatePdfReportAsync(Inspection inspection, UserDetails userDetails, bool premium, CancellationToken cancellationToken = default);
        /// <summary>
        /// reportSubStep is a string callback for progress text during the batch. Here isPremium
        /// defaults to true, while the single-report premium parameter has no default.
        /// </summary>
        Task<string[]> CreatePdfReportsAsync(ProjectContainer projectContainer, IEnumerable<Workpack> workpacks, UserDetails userDetails, Action<string> reportSubStep,
            bool isPremium = true,
            CancellationToken cancellationToken = default);
    }
}
