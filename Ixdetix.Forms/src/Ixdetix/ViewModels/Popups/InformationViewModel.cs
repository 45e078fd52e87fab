/*
 * Prepare copies header, lines and error flag from InformationViewModelParam; HasLines and IsHtml
 * are derived from them and from HtmlSource.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MvvmCross.Logging;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;
using Xamarin.Forms;

namespace Ixdetix.ViewModels.Popups
{
    /// <summary>
    /// A header with lines of text (or an HTML body); a tap or back closes it, which ends the navigation.
    /// </summary>
    public class InformationViewModel : ViewModelBase, IMvxViewModel<InformationViewModelParam, bool>
    {
        public InformationViewModel(IMvxLogProvider logProvider, IMvxNavigationService navigationService) : base(logProvider, navigationService)
        {
        }

        public TaskCompletionSource<object> CloseCompletionSource { get; set; }

        public string Header { get; private set; }

        public IEnumerable<string> Lines { get; private set; }

        /// <summary>
        /// False for null Lines as well as for an empty sequence.
        /// </summary>
        public bool HasLines => Lines?.Any() == true;

        /// <summary>
        /// Prepare never sets HtmlSource, so IsHtml stays false until something assigns it.
        /// </summary>
        public bool IsHtml => HtmlSource != null;

        public HtmlWebViewSource HtmlSource { get; set; }

        public bool IsError { get; private set; }

        /// <summary>
        /// The setters here raise no property change, so these values are meant to be in place
        /// before the view binds.
        /// </summary>
        public void Prepare(InformationViewModelParam parameter)
        {
            Header = parameter.Header;
            Lines = parameter.Lines;
            IsError = parameter.IsError;
        }
    }
}
