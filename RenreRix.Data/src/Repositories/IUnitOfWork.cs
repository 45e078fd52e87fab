/*
 * Groups every repository the data layer uses and adds operations that span them: typed deletes,
 * an extended project, parent lookup, and building a project tree.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using RenreRix.Data.Entities;
using RenreRix.Data.ImportExport.Models;

namespace RenreRix.Data.Repositories
{
    public interface IUnitOfWork : IDisposable
    {
        // Repositories
        IAttachmentRepository AttachmentRepository { get; }
        /// <summary>
        /// Repositories are exposed as get-only properties, so every consumer shares this unit's
        /// instances.
        /// </summary>
        IEquipmentRepository EquipmentRepository { get; }
        IInspectionAnswerRepository InspectionAnswerRepository { get; }
        IInspectionQuestionRepository InspectionQuestionRepository { get; }
        IInspectionRepository InspectionRepository { get; }
        IProjectRepository ProjectRepository { get; }
        IWorkpackRepository WorkpackRepository { get; }

        // Custom methods
        Task DeleteAsync(Equipment entity);
        /// <summary>
        /// There are three DeleteAsync overloads, for Equipment, Workpack and Project, chosen by
        /// the argument's static type.
        /// </summary>
        Task DeleteAsync(Workpack entity);
        Task DeleteAsync(Project entity);
        Task<ExtendedProject> GetExtendedProjectAsync(Project project);
        Task<IEnumerable<BaseEntity>> GetParentsForEntityAsync(BaseEntity entity);

        /// <summary>
        /// Combines a project with the selected workpacks into the ProjectContainer that the report
        /// builders consume.
        /// </summary>
        Task<ProjectContainer> BuildTreeAsync(Project project, IEnumerable<Workpack> workpacks,CancellationToken cancellationToken=default);
    }
}
