using RenreRix.UI.ViewModels;

namespace RenreRix.UI.Pages
{
    public partial class SettingsProfilePage : RenreRixPage<SettingsProfileViewModel>
    {
    }
}
