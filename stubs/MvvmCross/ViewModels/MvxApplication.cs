// Stand-in for MvvmCross.ViewModels.MvxApplication: the app registers its services in Initialize and
// names the view model it starts with.
using System.Threading.Tasks;
using MvvmCross.Navigation;

namespace MvvmCross.ViewModels
{
    public interface IMvxAppStart
    {
        Task StartAsync();
    }

    public class MvxAppStart<TViewModel> : IMvxAppStart where TViewModel : IMvxViewModel
    {
        private readonly IMvxNavigationService navigationService;

        public MvxAppStart(IMvxNavigationService navigationService)
        {
            this.navigationService = navigationService;
        }

        /// <summary>
        /// This only navigates to the first view model. MvvmCross's StartAsync also takes an
        /// optional hint and runs the application's startup before it navigates.
        /// </summary>
        public Task StartAsync() => navigationService.Navigate<TViewModel>();
    }

    public abstract class MvxApplication
    {
        public virtual void Initialize()
        {
        }

        protected void RegisterAppStart<TViewModel>() where TViewModel : IMvxViewModel
            => Mvx.IoCProvider.LazyConstructAndRegisterSingleton<IMvxAppStart, MvxAppStart<TViewModel>>();
    }
}
