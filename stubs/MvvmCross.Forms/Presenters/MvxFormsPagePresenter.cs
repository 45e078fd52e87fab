// Stand-in for MvvmCross's navigation service with its Forms page presenter. A view model's page is
// the page whose generic base takes the view model as type argument, or that names it with
// [MvxViewFor]. Pages go on a NavigationPage (or become the main page); modal pages (popups) lie on
// top of it in their own stack, as overlays: the page beneath them keeps appearing.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using MvvmCross.Forms.Presenters.Attributes;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;
using Xamarin.Forms;

namespace MvvmCross.Forms.Presenters
{
    public class MvxFormsPagePresenter : IMvxNavigationService
    {
        private readonly Dictionary<Type, Type> pageTypes = new Dictionary<Type, Type>();
        private readonly ConcurrentDictionary<IMvxViewModel, TaskCompletionSource<object>> results = new ConcurrentDictionary<IMvxViewModel, TaskCompletionSource<object>>();
        private readonly List<Page> modalStack = new List<Page>();
        private Page shownPage;

        public MvxFormsPagePresenter(params Assembly[] viewAssemblies)
        {
            foreach (var pageType in viewAssemblies.SelectMany(a => a.GetTypes()).Where(t => typeof(Page).IsAssignableFrom(t) && !t.IsAbstract && !t.ContainsGenericParameters))
            {
                var viewFor = pageType.GetCustomAttribute<MvxViewForAttribute>();
                var viewModelType = viewFor?.ViewModel ?? ViewModelTypeOf(pageType);
                if (viewModelType != null && (viewFor != null || !pageTypes.ContainsKey(viewModelType)))
                {
                    pageTypes[viewModelType] = pageType;
                }
            }
        }

        /// <summary>The modal pages (popups) shown, the top one last.</summary>
        public IReadOnlyList<Page> ModalStack => modalStack;

        /// <summary>The page the user sees: the top popup, else the current page of the main page.</summary>
        public Page TopPage => modalStack.LastOrDefault() ?? MainTopPage;

        private static Page MainTopPage => Application.Current?.MainPage is NavigationPage navigation ? navigation.CurrentPage : Application.Current?.MainPage;

        public Task Navigate<TViewModel>() where TViewModel : IMvxViewModel
        {
            var viewModel = Construct<TViewModel>();
            viewModel.Prepare();
            return Show(viewModel);
        }

        public Task Navigate<TViewModel, TParameter>(TParameter param) where TViewModel : IMvxViewModel<TParameter>
            => Navigate(Construct<TViewModel>(), param);

        public Task<TResult> Navigate<TViewModel, TResult>() where TViewModel : IMvxViewModelResult<TResult>
        {
            var viewModel = Construct<TViewModel>();
            viewModel.Prepare();
            return ShowForResult<TResult>(viewModel);
        }

        public Task<TResult> Navigate<TViewModel, TParameter, TResult>(TParameter param) where TViewModel : IMvxViewModel<TParameter, TResult>
        {
            var viewModel = Construct<TViewModel>();
            viewModel.Prepare();
            viewModel.Prepare(param);
            return ShowForResult<TResult>(viewModel);
        }

        public Task Navigate<TParameter>(IMvxViewModel<TParameter> viewModel, TParameter param)
        {
            viewModel.Prepare();
            viewModel.Prepare(param);
            return Show(viewModel);
        }

        public Task<bool> Close(IMvxViewModel viewModel) => Remove(viewModel);

        public async Task<bool> Close<TResult>(IMvxViewModelResult<TResult> viewModel, TResult result)
        {
            // The view model must not cancel its result while its view goes away.
            results.TryRemove(viewModel, out var completion);
            viewModel.CloseCompletionSource = null;
            var closed = await Remove(viewModel);
            completion?.TrySetResult(result);
            return closed;
        }

        /// <summary>The phone's back button: the top popup handles it or closes; else the main page handles it.</summary>
        public bool BackButtonPressed()
        {
            var popup = modalStack.LastOrDefault();
            if (popup == null)
            {
                return Application.Current?.MainPage?.SendBackButtonPressed() ?? false;
            }
            if (!popup.SendBackButtonPressed())
            {
                RemovePopup(popup);
            }
            return true;
        }

        private static TViewModel Construct<TViewModel>() => (TViewModel)Mvx.IoCProvider.IoCConstruct(typeof(TViewModel));

        private static Type ViewModelTypeOf(Type pageType)
        {
            for (var type = pageType.BaseType; type != null; type = type.BaseType)
            {
                var viewModelType = type.IsGenericType ? type.GetGenericArguments().FirstOrDefault(t => typeof(IMvxViewModel).IsAssignableFrom(t)) : null;
                if (viewModelType != null)
                {
                    return viewModelType;
                }
            }
            return null;
        }

        private async Task<TResult> ShowForResult<TResult>(IMvxViewModelResult<TResult> viewModel)
        {
            var completion = new TaskCompletionSource<object>();
            viewModel.CloseCompletionSource = completion;
            results[viewModel] = completion;
            await Show(viewModel);
            try
            {
                return await completion.Task is TResult result ? result : default;
            }
            catch (OperationCanceledException)
            {
                return default;
            }
        }

        private async Task Show(IMvxViewModel viewModel)
        {
            viewModel.InitializeTask = viewModel.Initialize();
            if (!pageTypes.TryGetValue(viewModel.GetType(), out var pageType))
            {
                throw new InvalidOperationException("No page shows " + viewModel.GetType().FullName);
            }
            var page = (Page)Activator.CreateInstance(pageType);
            page.BindingContext = viewModel;
            viewModel.ViewCreated();

            // Popups never reach Navigation.ModalStack here, while MvvmCross pushes modal pages
            // with PushModalAsync.
            if (pageType.GetCustomAttribute<MvxModalPresentationAttribute>() != null)
            {
                page.Parent = Application.Current;
                modalStack.Add(page);
                page.SendAppearing();
                return;
            }

            var presentation = pageType.GetCustomAttribute<MvxContentPagePresentationAttribute>() ?? new MvxContentPagePresentationAttribute();
            var application = Application.Current;
            if (!presentation.NoHistory && presentation.WrapInNavigationPage && application.MainPage is NavigationPage navigation)
            {
                await navigation.PushAsync(page, presentation.Animated);
                SyncMainPage();
                return;
            }

            var dropped = application.MainPage is NavigationPage oldNavigation ? oldNavigation.Navigation.NavigationStack.ToList()
                : application.MainPage != null ? new List<Page> { application.MainPage } : new List<Page>();
            application.MainPage = presentation.WrapInNavigationPage ? NewNavigationPage(page) : page;
            SyncMainPage();
            dropped.ForEach(Destroy);
        }

        private NavigationPage NewNavigationPage(Page root)
        {
            var navigation = new NavigationPage(root);
            navigation.Popped += (sender, e) =>
            {
                SyncMainPage();
                Destroy(e.Page);
            };
            return navigation;
        }

        private async Task<bool> Remove(IMvxViewModel viewModel)
        {
            var popup = modalStack.FirstOrDefault(p => ReferenceEquals(p.BindingContext, viewModel));
            if (popup != null)
            {
                RemovePopup(popup);
                return true;
            }
            if (Application.Current?.MainPage is NavigationPage navigation && navigation.Navigation.NavigationStack.Count > 1)
            {
                var page = navigation.Navigation.NavigationStack.FirstOrDefault(p => ReferenceEquals(p.BindingContext, viewModel));
                if (page == navigation.CurrentPage)
                {
                    // Popped syncs the lifecycle and destroys the page.
                    await navigation.PopAsync();
                    return true;
                }
                if (page != null)
                {
                    navigation.Navigation.RemovePage(page);
                    Destroy(page);
                    return true;
                }
            }
            return false;
        }

        private void RemovePopup(Page popup)
        {
            modalStack.Remove(popup);
            popup.SendDisappearing();
            popup.Parent = null;
            Destroy(popup);
        }

        private void SyncMainPage()
        {
            var top = MainTopPage;
            if (top == shownPage)
            {
                return;
            }
            shownPage?.SendDisappearing();
            shownPage = top;
            top?.SendAppearing();
        }

        private void Destroy(Page page)
        {
            if (page.BindingContext is IMvxViewModel viewModel)
            {
                viewModel.ViewDestroy();
                if (results.TryRemove(viewModel, out var completion))
                {
                    completion.TrySetResult(null);
                }
            }
        }
    }
}
