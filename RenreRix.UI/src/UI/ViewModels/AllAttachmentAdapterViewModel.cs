/*
 * Attachment adapter that applies no narrowing: it reports the combined All type, and its filter
 * lets every attachment through.
 */
using RenreRix.Data.Entities;
using MvvmCross.Logging;
using MvvmCross.Navigation;
using System;
using System.Linq.Expressions;

namespace RenreRix.UI.ViewModels
{
    public class AllAttachmentAdapterViewModel : AttachmentAdapterViewModel
    {
        public AllAttachmentAdapterViewModel(IMvxLogProvider logProvider, IMvxNavigationService navigationService) : base(logProvider, navigationService)
        {
        }

        /// <summary>
        /// All flags are combined so the adapter covers every attachment kind.
        /// </summary>
        protected override AttachmentType Type => AttachmentType.All;

        /// <summary>
        /// The predicate ignores its argument and always returns true, so this filter excludes no
        /// attachment.
        /// </summary>
        public override Expression<Func<Attachment, bool>> CreateFilter()
        {
            return x => true;
        }
    }
}
