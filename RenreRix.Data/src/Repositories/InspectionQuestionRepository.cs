/*
 * Selects the inspection questions that apply to a piece of equipment. The standard questions are
 * filtered by bit flags: their Ex type, kind and grade must each share at least one bit with the
 * equipment's. Custom questions owned by the equipment or by any given parent are appended without
 * filtering. Merging matches on ParentId together with the question text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using RenreRix.Data.Contexts;
using RenreRix.Data.Entities;
using RenreRix.Data.ExCompliances;

namespace RenreRix.Data.Repositories
{
    public class InspectionQuestionRepository : ExRepository<InspectionQuestion>, IInspectionQuestionRepository
    {
        public InspectionQuestionRepository(SqliteDbContext context) : base(context) { }

        protected override Expression<Func<InspectionQuestion, bool>> MergeKey(InspectionQuestion entity) => x => x.ParentId == entity.ParentId && x.Question == entity.Question;

        /// <summary>
        /// The standard questions whose Ex type, kind and grade fit the equipment, in table order,
        /// followed by the custom questions of the equipment and its parents.
        /// </summary>
        public async Task<IEnumerable<InspectionQuestion>> GetForEquipmentAsync(Equipment equipment, IEnumerable<BaseEntity> parentEntities)
        {
            // OR-combines the matrix Ex type of every matrix row for each protection the equipment
            // has. For example, rows with flags 1 and 4 give 5. With no protections the result is
            // 0, which no standard question matches.
            var exType = equipment.GetProtectionTypes().SelectMany(p => ExMatrices.Protections.Where(x => x.ProtectionType == p)).Aggregate((ExType)0, (t, x) => t | x.MatrixExType);
            // OR-combines the kind mapped from each description, starting from None.
            var kind = equipment.GetDescriptions().Aggregate(EquipmentKind.None, (k, d) => k | ToKind(d));
            // The equipment's own Id is added so its custom questions load too.
            var parentIds = parentEntities.Select(x => x.Id).Append(equipment.Id).ToList();
            // Loads questions with no ParentId and those owned by the listed entities; the flag
            // tests then run in memory.
            var questions = await dbSet.AsNoTracking().Where(x => x.ParentId == null || parentIds.Contains(x.ParentId)).ToListAsync().ConfigureAwait(false);

            // Only the standard questions go through OrderQuestions; custom ones follow in the
            // order the query returned them.
            return questions.Where(x => !x.IsCustom && (x.ExType & exType) != 0 && (x.Kind & kind) != 0 && (x.Grade & equipment.GradeOfInspection) != 0).OrderQuestions()
                .Concat(questions.Where(x => x.IsCustom)).ToList();
        }

        /// <summary>
        /// Descriptions without a listed mapping add EquipmentKind.None.
        /// </summary>
        private static EquipmentKind ToKind(EquipmentDescriptionType description) => description switch
        {
            EquipmentDescriptionType.M or EquipmentDescriptionType.PM => EquipmentKind.Motors,
            EquipmentDescriptionType.LT => EquipmentKind.Lights,
            EquipmentDescriptionType.HE => EquipmentKind.HeatingSystems,
            EquipmentDescriptionType.EHT or EquipmentDescriptionType.HT or EquipmentDescriptionType.HTJB or EquipmentDescriptionType.HTEK => EquipmentKind.HeatTrace,
            _ => EquipmentKind.None,
        };
    }
}
