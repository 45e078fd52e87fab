// Stand-in for the MvvmCross package (not served here): the static entry point of the container.
using MvvmCross.IoC;

namespace MvvmCross
{
    public static class Mvx
    {
        /// <summary>Null until <see cref="MvxIoCProvider.Initialize"/> runs, as in the app before its setup.</summary>
        public static IMvxIoCProvider IoCProvider { get; internal set; }
    }
}
