using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MvvmCross.Logging;
using MvvmCross.Navigation;
using RenreRix.UI.UiModels;

namespace RenreRix.UI.ViewModels.Popups
{
    /// <summary>
    /// Picks one of the given texts (existing values of a field, or a list's options); the search
    /// keeps the texts that contain the typed one.
    /// </summary>
    public class TextSelectorViewModel : ARenrerixSelectorViewModel<SelectableTextUiModel>
    {
        public TextSelectorViewModel(IMvxLogProvider logProvider, IMvxNavigationService navigationService) : base(logProvider, navigationService)
        {
        }

        protected override Task<IEnumerable<SelectableTextUiModel>> InternalFilterAsync(CancellationToken searchCancellationToken, string filterTextParam)
            => Task.FromResult<IEnumerable<SelectableTextUiModel>>(cachedEntities.Where(x => x.Description?.IndexOf(filterTextParam, StringComparison.CurrentCultureIgnoreCase) >= 0).ToList());
    }
}
