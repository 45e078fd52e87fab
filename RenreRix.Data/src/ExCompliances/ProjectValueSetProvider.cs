/*
 * Provides the value lists for editing a project; both overrides only defer to the base, so a
 * project gets the default lists and no change-driven updates.
 */
using RenreRix.Data.Entities;
using System.ComponentModel;

namespace RenreRix.Data.ExCompliances
{
    public class ProjectValueSetProvider : ValueSetProvider<Project>
    {
        public ProjectValueSetProvider(Project entity) 
            : base(entity)
        {
            RecalculateSets();
        }

        public override void RecalculateSets()
        {
            base.RecalculateSets();
        }

        protected override void Entity_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.Entity_PropertyChanged(sender, e);
        }
    }
}
