/*
 * Carries header, lines and error flag, as ViewModelBase.ShowAlert fills them.
 */
using System.Collections.Generic;

namespace Ixdetix.ViewModels.Popups
{
    public class InformationViewModelParam
    {
        public string Header { get; set; }

        public IEnumerable<string> Lines { get; set; }

        public bool IsError { get; set; }
    }
}
