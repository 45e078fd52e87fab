// Stand-in for MvvmCross.ViewModels.MvxViewForAttribute: names the view model a page shows.
using System;

namespace MvvmCross.ViewModels
{
    [AttributeUsage(AttributeTargets.Class)]
    public class MvxViewForAttribute : Attribute
    {
        public MvxViewForAttribute(Type viewModel)
        {
            ViewModel = viewModel;
        }

        public Type ViewModel { get; }
    }
}
