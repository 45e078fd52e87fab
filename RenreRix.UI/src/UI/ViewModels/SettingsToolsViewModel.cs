using Ixdetix.ViewModels;
using MvvmCross;
using MvvmCross.Commands;
using MvvmCross.Logging;
using MvvmCross.Navigation;

namespace RenreRix.UI.ViewModels
{
    /// <summary>
    /// Tools: the empty Excel template for a new project, exported as the projects popup does it.
    /// </summary>
    public class SettingsToolsViewModel : ViewModelBase
    {
        private IMvxAsyncCommand exportExcelTemplateCommand;

        public SettingsToolsViewModel(IMvxLogProvider logProvider, IMvxNavigationService navigationService)
            : base(logProvider, navigationService)
        {
        }

        public override string Name => nameof(SettingsToolsViewModel);

        public IMvxAsyncCommand ExportExcelTemplateCommand => exportExcelTemplateCommand ??= new MvxAsyncCommand(
            () => Mvx.IoCProvider.IoCConstruct<CreateOrImportSelectorViewModel>().ExecuteExportExcelTemplateCommandAsync());
    }
}
