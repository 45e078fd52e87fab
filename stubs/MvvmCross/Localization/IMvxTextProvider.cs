// Stand-in for MvvmCross.Localization: only the members the app calls.
namespace MvvmCross.Localization
{
    public interface IMvxTextProvider
    {
        /// <summary>Returns null when the key is missing.</summary>
        string GetText(string namespaceKey, string typeKey, string name);
        string GetText(string namespaceKey, string typeKey, string name, params object[] formatArgs);
    }
}
