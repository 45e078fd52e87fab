/*
 * Checks the repositories and the unit of work against a real database, each test in its own
 * DataApp. The tests cover merging by business key, building a project tree and deleting it with
 * everything below, and finding the questions that apply to a piece of equipment. CreateTreeAsync
 * builds the same tree under two project MergeIds. That lets each test show that work on "P1"
 * leaves "P2" alone.
 */
using System.Linq;
using System.Threading.Tasks;
using RenreRix.Data.Entities;
using RenreRix.Data.ExCompliances;
using RenreRix.Data.Repositories;
using Xunit;

namespace RenreRix.Tests
{
    public class DatabaseTests
    {
        [Fact]
        public async Task Merge_inserts_new_rows_and_merges_into_the_row_with_the_same_business_key()
        {
            using var app = DataApp.Start();
            using var uow = app.Resolve<IUnitOfWork>();
            var project = new Project { MergeId = "P1", Name = "First" };
            var other = new Project { MergeId = "P2" };
            // MergeAsync returns true when it inserts a new row.
            Assert.True(await uow.ProjectRepository.MergeAsync(project));
            Assert.True(await uow.ProjectRepository.MergeAsync(other));
            var again = new Project { MergeId = "P1", Name = "Renamed" };
            // It returns false when a row with the same MergeId exists; the entity is merged into
            // that row and takes over its Id.
            Assert.False(await uow.ProjectRepository.MergeAsync(again));
            Assert.Equal(project.Id, again.Id);

            // A workpack is the same only under the same project.
            Assert.True(await uow.WorkpackRepository.MergeAsync(new Workpack { ParentId = project.Id, MergeId = "W1" }));
            Assert.True(await uow.WorkpackRepository.MergeAsync(new Workpack { ParentId = other.Id, MergeId = "W1" }));
            // The same MergeId under a different project is a new workpack, while a repeat under
            // the same project is merged.
            Assert.False(await uow.WorkpackRepository.MergeAsync(new Workpack { ParentId = project.Id, MergeId = "W1" }));

            using var projects = app.Resolve<IProjectRepository>();
            // Ordered by MergeId, P1 carries the name from the merge and P2 has none.
            Assert.Equal(new[] { "Renamed", null }, (await projects.GetAsync(orderBy: q => q.OrderBy(x => x.MergeId))).Select(x => x.Name));
            Assert.Equal(2, (await uow.WorkpackRepository.GetAsync()).Count());
        }

        [Fact]
        public async Task Project_tree_is_built_and_deleted_with_everything_below_it()
        {
            using var app = DataApp.Start();
            using var uow = app.Resolve<IUnitOfWork>();
            var (project, workpack, equipment, sub) = await CreateTreeAsync(uow, "P1");
            await CreateTreeAsync(uow, "P2");
            var inspection = new Inspection { ParentId = sub.Id };
            await uow.InspectionRepository.InsertAsync(inspection);
            await uow.InspectionAnswerRepository.InsertAsync(new InspectionAnswer { ParentId = inspection.Id });

            // Builds the containers for the project restricted to the given workpacks, down to the
            // inspection answers.
            var tree = await uow.BuildTreeAsync(project, new[] { workpack });
            var top = Assert.Single(Assert.Single(tree.WorkpackContainers).EquipmentContainers);
            Assert.Equal(equipment.Id, top.Equipment.Id);
            Assert.Single(Assert.Single(Assert.Single(top.SubEquipmentContainers).InspectionContainers).InspectionAnswerContainers);
            // Tree questions hold only the project's own custom question.
            Assert.Equal("P1 project question", Assert.Single(tree.Questions).Question);

            // Deletes the project together with every row below it.
            await uow.DeleteAsync(project);

            Assert.Equal("P2", Assert.Single(await uow.ProjectRepository.GetAsync()).MergeId);
            Assert.Single(await uow.WorkpackRepository.GetAsync());
            // P2's equipment and its sub-equipment are left.
            Assert.Equal(2, (await uow.EquipmentRepository.GetAsync()).Count());
            Assert.Empty(await uow.InspectionRepository.GetAsync());
            Assert.Empty(await uow.InspectionAnswerRepository.GetAsync());
            // Questions with a ParentId are custom ones, so every custom question left must belong
            // to P2.
            Assert.All(await uow.InspectionQuestionRepository.GetAsync(x => x.ParentId != null), x => Assert.StartsWith("P2", x.Question));
        }

        [Fact]
        public async Task Questions_for_equipment_are_the_fitting_standard_ones_and_those_of_its_parents()
        {
            using var app = DataApp.Start();
            using var uow = app.Resolve<IUnitOfWork>();
            var (project, workpack, equipment, sub) = await CreateTreeAsync(uow, "P1");
            await CreateTreeAsync(uow, "P2");

            // Parents come nearest first: the equipment, then the workpack, then the project.
            var parents = (await uow.GetParentsForEntityAsync(sub)).ToList();
            Assert.Equal(new[] { equipment.Id, workpack.Id, project.Id }, parents.Select(x => x.Id));
            var questions = (await uow.InspectionQuestionRepository.GetForEquipmentAsync(sub, parents)).ToList();

            var standard = questions.Where(x => !x.IsCustom).ToList();
            Assert.Contains(standard, x => x.Kind == EquipmentKind.Motors);
            // The sub-equipment's grade, protection technique and description decide which
            // standard questions fit: every one must carry the Ex_d and Detailed flags and must
            // not be for lights.
            Assert.All(standard, x => Assert.True(x.ExType.HasFlag(ExType.Ex_d) && x.Grade.HasFlag(GradeOfInspection.Detailed) && x.Kind != EquipmentKind.Lights));
            // All four custom questions of P1's chain come back, and none of P2's.
            Assert.Equal(new[] { "P1 equipment question", "P1 project question", "P1 sub-equipment question", "P1 workpack question" },
                questions.Where(x => x.IsCustom).Select(x => x.Question).OrderBy(x => x));
        }

        /// <summary>
        /// A project with a workpack, an equipment and a flameproof motor under that equipment, each
        /// with one custom question.
        /// </summary>
        private static async Task<(Project, Workpack, Equipment, Equipment)> CreateTreeAsync(IUnitOfWork uow, string name)
        {
            var project = new Project { MergeId = name };
            // Each insert assigns the entity's Id, which the next child uses as ParentId, so
            // parents must be inserted before their children.
            await uow.ProjectRepository.InsertAsync(project);
            var workpack = new Workpack { ParentId = project.Id, MergeId = "W1" };
            await uow.WorkpackRepository.InsertAsync(workpack);
            var equipment = new Equipment { ParentId = workpack.Id, MergeId = "E1" };
            await uow.EquipmentRepository.InsertAsync(equipment);
            var sub = new Equipment { ParentId = equipment.Id, MergeId = "E1.1", GradeOfInspection = GradeOfInspection.Detailed, ProtectionTechnique = "GAS.db", EquipmentDescription = "Electrical.M" };
            await uow.EquipmentRepository.InsertAsync(sub);
            // One custom question per level, named after the tree and the level, for example "P1
            // workpack question".
            foreach (var (parentId, owner) in new[] { (project.Id, "project"), (workpack.Id, "workpack"), (equipment.Id, "equipment"), (sub.Id, "sub-equipment") })
            {
                await uow.InspectionQuestionRepository.InsertAsync(new InspectionQuestion { ParentId = parentId, Question = $"{name} {owner} question" });
            }

            return (project, workpack, equipment, sub);
        }
    }
}
