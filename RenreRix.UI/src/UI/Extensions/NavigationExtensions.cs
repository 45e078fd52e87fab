/*
 * Wraps MvvmCross navigation for this app's view models and resolves IMvxNavigationService from
 * the container on every call. The Navigate overloads clear the caller's CanViewDestroy flag while
 * a child view model is open and set it again once the result arrives. The Close overloads set the
 * flag before closing. AskQuestionAsync shows a localized question and returns the chosen button.
 * StartInspectionFlowAsync feeds the result of a choice dialog into either the guided or the
 * advanced inspection editor.
 */
using Ixdetix;
using Ixdetix.Forms.UiModels;
using Ixdetix.ViewModels;
using Ixdetix.ViewModels.Popups;
using RenreRix.UI.ViewModels;
using RenreRix.Data.Entities;
using MvvmCross;
using MvvmCross.Localization;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;
using System;
using System.Threading.Tasks;

namespace RenreRix.UI.Extensions
{
    public static class NavigationExtensions
    {

        public static async Task<TResult> Navigate<TViewModel, TResult>(this ViewModelBase viewModel)
        where TViewModel : IMvxViewModelResult<TResult>
        {
            // Clearing the flag keeps the calling view model alive while it awaits a result. If
            // the awaited navigation throws, the flag stays false.
            viewModel.CanViewDestroy = false;

            var response = await Mvx.IoCProvider.Resolve<IMvxNavigationService>().Navigate<TViewModel, TResult>();

            viewModel.CanViewDestroy = true;
            return response;
        }

        public static async Task<TResult> Navigate<TViewModel, TParam, TResult>(this ViewModelBase viewModel, TParam parameter)
        where TViewModel : IMvxViewModel<TParam, TResult>
        {
            viewModel.CanViewDestroy = false;

            var response = await Mvx.IoCProvider.Resolve<IMvxNavigationService>().Navigate<TViewModel, TParam, TResult>(parameter);

            viewModel.CanViewDestroy = true;
            return response;
        }

        /// <summary>
        /// Only a caller that is a ViewModelBase has its flag set. The view model being closed can
        /// differ from the caller.
        /// </summary>
        public static async Task<bool> Close(this IMvxViewModel viewModel, IMvxViewModel viewModelToClose)
        {
            if (viewModel is ViewModelBase viewModelBase)
            {
                viewModelBase.CanViewDestroy = true;
            }
            return await Mvx.IoCProvider.Resolve<IMvxNavigationService>().Close(viewModelToClose);
        }

        /// <summary>
        /// Passes the result back to whoever awaits the matching Navigate, and returns the
        /// service's task directly instead of awaiting it.
        /// </summary>
        public static Task<bool> Close<TResult>(this IMvxViewModelResult<TResult> viewModel, IMvxViewModelResult<TResult> viewModelToClose, TResult result)
        {
            if (viewModel is ViewModelBase viewModelBase)
            {
                viewModelBase.CanViewDestroy = true;
            }
            return Mvx.IoCProvider.Resolve<IMvxNavigationService>().Close(viewModelToClose, result);
        }

        /// <summary>
        /// Asks a question to user
        /// </summary>
        /// <param name="navigationService">Navigation service to hold</param>
        /// <param name="localizationId">Localization ID to show</param>
        /// <returns></returns>
        public static async Task<DialogButtonUiModel> AskQuestionAsync(this IMvxNavigationService navigationService, string localizationId)
        {
            // The text is looked up before navigating, so the dialog gets already-localized text.
            // Because of ConfigureAwait(false), the continuation may run off the UI thread.
            var textProvider = Mvx.IoCProvider.Resolve<IMvxTextProvider>();
            return await navigationService.Navigate<QuestionViewModel, QuestionViewModelParam, DialogButtonUiModel>(new QuestionViewModelParam()
            {
                LocalizedQuestion = textProvider.GetText(null, null, localizationId),
            }).ConfigureAwait(false);
        }


        /// <summary>
        /// Starting inspection flow handler
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public static async Task<SimpleStateHolder> StartInspectionFlowAsync(this IMvxNavigationService navigationService, ViewModelBase vm, InspectionViewModelParam param)
        {
            //Starting new inspection (decision if guided or advanced)
            var type = await vm.Navigate<NewInspectionViewModel, NewInspectionViewModelResult, NewInspectionViewModelResult>(
                    new NewInspectionViewModelResult
                    {
                        Grade = param.Equipment.GradeOfInspection,
                        Inspection = param.Data
                    }).ConfigureAwait(false);

            // This is the result returned when the dialog gives null or Cancelled.
            var ret = new SimpleStateHolder(true);

            // Only a confirmed choice writes the chosen grade back, and it changes the passed
            // equipment in place before an editor opens.
            if (type != null && type.Result != InspectionType.Cancelled)
            {
                //Saving grade to equipment
                param.Equipment.GradeOfInspection = type.Grade;

                //Starting inspection.
                switch (type.Result)
                {
                    case InspectionType.Guided:
                        // The editors open through the service directly, not through the
                        // ViewModelBase extension, so vm's CanViewDestroy is not changed for them.
                        ret = await navigationService.Navigate<GuidedInspectionsViewModel, EditorViewModelViewModelParam<Inspection>, SimpleStateHolder>(param).ConfigureAwait(false);
                        break;
                    // Advanced and any other value that is not Cancelled open the advanced editor.
                    case InspectionType.Advanced:
                    default:
                        ret = await navigationService.Navigate<AdvancedInspectionsViewModel, EditorViewModelViewModelParam<Inspection>, SimpleStateHolder>(param).ConfigureAwait(false);
                        break;
                }
            }

            return ret;
        }
    }
}
