using System;

namespace RenreRix
{
    /// <summary>
    /// The XAML compiler looks up an xmlns such as the toolkit's (FormsApp.xaml's converters) only in
    /// the assemblies this one references from code; this keeps the toolkit referenced.
    /// </summary>
    internal static class XamlReferences
    {
        internal static readonly Type Toolkit = typeof(Xamarin.CommunityToolkit.Converters.IsNullOrEmptyConverter);
    }
}
