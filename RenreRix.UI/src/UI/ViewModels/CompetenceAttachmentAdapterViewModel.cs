/*
 * A gallery of the Competence kind. Its list comes from a shared filter that takes no owner, not
 * from the owner-based one. The camera and pick paths still tag new items Competence and give them
 * Entity.Id as parent.
 */
using System;
using System.Linq.Expressions;
using MvvmCross.Logging;
using MvvmCross.Navigation;
using RenreRix.Data;
using RenreRix.Data.Entities;

namespace RenreRix.UI.ViewModels
{
    /// <summary>
    /// The user's competence certificates, whoever owns them.
    /// </summary>
    public class CompetenceAttachmentAdapterViewModel : AttachmentAdapterViewModel
    {
        public CompetenceAttachmentAdapterViewModel(IMvxLogProvider logProvider, IMvxNavigationService navigationService) : base(logProvider, navigationService)
        {
        }

        protected override AttachmentType Type => AttachmentType.Competence;

        public override Expression<Func<Attachment, bool>> CreateFilter() => RepositoryExtensions.CreateCompetenceAttachmentFilter();
    }
}
