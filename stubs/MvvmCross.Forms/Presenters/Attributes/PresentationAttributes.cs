// Stand-in for MvvmCross.Forms.Presenters.Attributes: how the presenter shows a page.
using System;

namespace MvvmCross.Forms.Presenters.Attributes
{
    /// <summary>A page pushed on the navigation stack (or, unwrapped, made the main page).</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class MvxContentPagePresentationAttribute : Attribute
    {
        public bool Animated { get; set; } = true;

        /// <summary>The page replaces every page shown before it.</summary>
        public bool NoHistory { get; set; }

        public bool WrapInNavigationPage { get; set; } = true;
    }

    /// <summary>A page shown above the others until it is closed (popups); derived pages inherit it.</summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = true)]
    public class MvxModalPresentationAttribute : Attribute
    {
    }
}
