/*
 * Lists the attachments of the adapter's entity whose Type has none of the DrawingOrCompetence
 * bits set, leaving drawings and competences out.
 */
using System;
using System.Linq.Expressions;
using MvvmCross.Logging;
using MvvmCross.Navigation;
using RenreRix.Data.Entities;

namespace RenreRix.UI.ViewModels
{
    /// <summary>
    /// The owner's photos and files, without its drawings and competences.
    /// </summary>
    public class PhotoAttachmentAdapterViewModel : AttachmentAdapterViewModel
    {
        public PhotoAttachmentAdapterViewModel(IMvxLogProvider logProvider, IMvxNavigationService navigationService) : base(logProvider, navigationService)
        {
        }

        public override Expression<Func<Attachment, bool>> CreateFilter()
        {
            // Read once here, so the expression compares against the id current when the filter is
            // built; without an entity it compares against null.
            var parentId = Entity?.Id;
            return x => x.ParentId == parentId && (x.Type & DrawingOrCompetence) == 0;
        }
    }
}
