/*
 * Groups the repositories over one SQLite context and runs the operations that span several
 * tables: cascading deletes, the parent walk and building a nested container tree. A delete first
 * clears the dependants with bulk ExecuteDeleteAsync statements, in the order answers,
 * inspections, questions, equipment, and only then removes the entity itself through its
 * repository. Tree building loads each table once, untracked, and assembles the containers in
 * memory. Dispose disposes the shared context, which leaves every repository unusable.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using RenreRix.Data.Contexts;
using RenreRix.Data.Entities;
using RenreRix.Data.ImportExport.Models;

namespace RenreRix.Data.Repositories
{
    /// <summary>
    /// All repositories share the one context given here.
    /// </summary>
    public class UnitOfWork : IUnitOfWork
    {
        /// <summary>
        /// Owned here: Dispose disposes it.
        /// </summary>
        private readonly SqliteDbContext context;

        public UnitOfWork(SqliteDbContext context)
        {
            this.context = context;
            // Every repository receives this same instance, so they share one change tracker and
            // one database.
            AttachmentRepository = new AttachmentRepository(context);
            EquipmentRepository = new EquipmentRepository(context);
            InspectionAnswerRepository = new InspectionAnswerRepository(context);
            InspectionQuestionRepository = new InspectionQuestionRepository(context);
            InspectionRepository = new InspectionRepository(context);
            ProjectRepository = new ProjectRepository(context);
            WorkpackRepository = new WorkpackRepository(context);
        }

        public IAttachmentRepository AttachmentRepository { get; }
        public IEquipmentRepository EquipmentRepository { get; }
        public IInspectionAnswerRepository InspectionAnswerRepository { get; }
        public IInspectionQuestionRepository InspectionQuestionRepository { get; }
        public IInspectionRepository InspectionRepository { get; }
        public IProjectRepository ProjectRepository { get; }
        public IWorkpackRepository WorkpackRepository { get; }

        public async Task DeleteAsync(Equipment entity)
        {
            // DeleteBelowAsync clears everything under the equipment before its own row goes.
            await DeleteBelowAsync(entity.Id).ConfigureAwait(false);
            await EquipmentRepository.DeleteAsync(entity).ConfigureAwait(false);
        }

        public async Task DeleteAsync(Workpack entity)
        {
            await DeleteBelowAsync(entity.Id).ConfigureAwait(false);
            await WorkpackRepository.DeleteAsync(entity).ConfigureAwait(false);
        }

        public async Task DeleteAsync(Project entity)
        {
            // Equipment hangs under workpacks, so their Ids are gathered first. The project Id is
            // added so that anything parented directly on the project, such as its custom
            // questions, is removed too.
            var workpackIds = await context.Workpacks.Where(x => x.ParentId == entity.Id).Select(x => x.Id).ToListAsync().ConfigureAwait(false);
            await DeleteBelowAsync(workpackIds.Append(entity.Id).ToArray()).ConfigureAwait(false);
            // The workpack rows go only after their contents have been cleared.
            await WorkpackRepository.DeleteProjectWorkpacksAsync(entity.Id).ConfigureAwait(false);
            await ProjectRepository.DeleteAsync(entity).ConfigureAwait(false);
        }

        /// <summary>
        /// Deletes the equipment below the given parents at any depth, its inspections and their
        /// answers, and the custom questions of the parents and of that equipment.
        /// </summary>
        private async Task DeleteBelowAsync(params string[] parentIds)
        {
            // The recursive walk yields equipment at every depth below the parents.
            var equipmentIds = (await EquipmentRepository.GetEntitiesForParentIdsAsync(parentIds, true).ConfigureAwait(false)).Select(x => x.Id).ToList();
            var inspectionIds = await context.Inspections.Where(x => equipmentIds.Contains(x.ParentId)).Select(x => x.Id).ToListAsync().ConfigureAwait(false);
            // Answers are found through inspectionIds, so they are removed before the inspections
            // themselves. Each step is a single database statement, and entities the context
            // already tracks keep their state.
            await InspectionAnswerRepository.DeleteAnswersByInspectionIdsAsync(inspectionIds).ConfigureAwait(false);
            await context.Inspections.Where(x => inspectionIds.Contains(x.Id)).ExecuteDeleteAsync().ConfigureAwait(false);
            // Question owners are the deleted equipment plus the parents themselves; for example,
            // a workpack's custom questions.
            var ownerIds = equipmentIds.Concat(parentIds).ToList();
            await context.InspectionQuestions.Where(x => ownerIds.Contains(x.ParentId)).ExecuteDeleteAsync().ConfigureAwait(false);
            // Equipment rows go last, after everything that points to them.
            await context.Equipments.Where(x => equipmentIds.Contains(x.Id)).ExecuteDeleteAsync().ConfigureAwait(false);
        }

        public async Task<ExtendedProject> GetExtendedProjectAsync(Project project)
        {
            var workpacks = await WorkpackRepository.GetAsync(x => x.ParentId == project.Id).ConfigureAwait(false);
            // Equipment is collected at every depth below the project's workpacks.
            var equipment = await EquipmentRepository.GetEntitiesForParentIdsAsync(workpacks.Select(x => x.Id), true).ConfigureAwait(false);
            return project.GetExtendedProject(workpacks, equipment);
        }

        /// <summary>
        /// The parents from the nearest up: parent equipment, workpack, project.
        /// </summary>
        public async Task<IEnumerable<BaseEntity>> GetParentsForEntityAsync(BaseEntity entity)
        {
            var parents = new List<BaseEntity>();
            // Each step reads the ParentId of the last parent found, so the list runs from the
            // nearest parent upward.
            for (var parentId = ParentIdOf(entity); parentId != null; parentId = ParentIdOf(parents.Last()))
            {
                // The table of an Id is not known, so equipment, workpacks and projects are tried
                // in that order.
                BaseEntity parent = await EquipmentRepository.GetByIdAsync(parentId).ConfigureAwait(false);
                parent ??= await WorkpackRepository.GetByIdAsync(parentId).ConfigureAwait(false);
                parent ??= await ProjectRepository.GetByIdAsync(parentId).ConfigureAwait(false);
                // An Id that matches no row ends the walk with the parents found so far.
                if (parent == null)
                {
                    break;
                }

                parents.Add(parent);
            }

            return parents;
        }

        /// <summary>
        /// Projects and other types give null, which ends the walk.
        /// </summary>
        private static string ParentIdOf(BaseEntity entity) => (entity as Equipment)?.ParentId ?? (entity as Workpack)?.ParentId;

        public async Task<ProjectContainer> BuildTreeAsync(Project project, IEnumerable<Workpack> workpacks, CancellationToken cancellationToken = default)
        {
            // Loads equipment of all depths under the workpacks in one pass set.
            var equipment = (await EquipmentRepository.GetEntitiesForParentIdsAsync(workpacks.Select(x => x.Id), true, cancellationToken).ConfigureAwait(false)).ToList();
            var equipmentIds = equipment.Select(x => x.Id).ToList();
            var inspections = await context.Inspections.AsNoTracking().Where(x => equipmentIds.Contains(x.ParentId)).ToListAsync(cancellationToken).ConfigureAwait(false);
            var inspectionIds = inspections.Select(x => x.Id).ToList();
            var answers = await context.InspectionAnswers.AsNoTracking().Where(x => inspectionIds.Contains(x.ParentId)).ToListAsync(cancellationToken).ConfigureAwait(false);
            // Loads every owned question, not only this project's; the lookups below pick the
            // relevant ones.
            var questions = await context.InspectionQuestions.AsNoTracking().Where(x => x.ParentId != null).ToListAsync(cancellationToken).ConfigureAwait(false);
            // Every attachment is loaded and matched to its owner by ParentId in memory.
            var attachments = await context.Attachments.AsNoTracking().ToListAsync(cancellationToken).ConfigureAwait(false);

            // These local functions scan the in-memory lists. EquipmentOf calls itself for each
            // child, so the nesting follows ParentId down to any depth.
            List<InspectionQuestion> QuestionsOf(string id) => questions.Where(x => x.ParentId == id).ToList();
            List<Attachment> AttachmentsOf(string id) => attachments.Where(x => x.ParentId == id).ToList();
            List<EquipmentContainer> EquipmentOf(string id) => equipment.Where(x => x.ParentId == id).Select(e => new EquipmentContainer
            {
                Equipment = e,
                SubEquipmentContainers = EquipmentOf(e.Id),
                Questions = QuestionsOf(e.Id),
                Attachments = AttachmentsOf(e.Id),
                InspectionContainers = inspections.Where(x => x.ParentId == e.Id).Select(i => new InspectionContainer
                {
                    Inspection = i,
                    InspectionAnswerContainers = answers.Where(x => x.ParentId == i.Id).Select(a => new InspectionAnswerContainer { InspectionAnswer = a, Attachments = AttachmentsOf(a.Id) }).ToList(),
                }).ToList(),
            }).ToList();

            // The project's own questions and attachments are matched by the project Id; those of
            // each workpack by the workpack Id.
            return new ProjectContainer
            {
                Project = project,
                Questions = QuestionsOf(project.Id),
                Attachments = AttachmentsOf(project.Id),
                WorkpackContainers = workpacks.Select(w => new WorkpackContainer { Workpack = w, EquipmentContainers = EquipmentOf(w.Id), Questions = QuestionsOf(w.Id), Attachments = AttachmentsOf(w.Id) }).ToList(),
            };
        }

        public void Dispose()
        {
            // The context is shared, so this also ends every repository created in the
            // constructor.
            context.Dispose();
        }
    }
}
