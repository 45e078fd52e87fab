/*
 * Project repository whose merge treats two projects as the same when their MergeId values are
 * equal.
 */
using System;
using System.Linq.Expressions;
using RenreRix.Data.Contexts;
using RenreRix.Data.Entities;

namespace RenreRix.Data.Repositories
{
    public class ProjectRepository : ExRepository<Project>, IProjectRepository
    {
        public ProjectRepository(SqliteDbContext context) : base(context) { }

        protected override Expression<Func<Project, bool>> MergeKey(Project entity) => x => x.MergeId == entity.MergeId;
    }
}
