// Stand-in for MvvmCross.Plugin.ResxLocalization: texts come from a ResourceManager, the key being
// the non-empty parts of namespace, type and name joined with dots.
using System.Globalization;
using System.Linq;
using System.Resources;
using MvvmCross.Localization;

namespace MvvmCross.Plugin.ResxLocalization
{
    public class MvxResxTextProvider : IMvxTextProvider
    {
        private readonly ResourceManager resourceManager;

        public MvxResxTextProvider(ResourceManager resourceManager)
        {
            this.resourceManager = resourceManager;
        }

        public CultureInfo CurrentLanguage { get; set; }

        public string GetText(string namespaceKey, string typeKey, string name)
        {
            var key = string.Join(".", new[] { namespaceKey, typeKey, name }.Where(part => !string.IsNullOrEmpty(part)));
            return resourceManager.GetString(key, CurrentLanguage ?? CultureInfo.CurrentUICulture);
        }

        public string GetText(string namespaceKey, string typeKey, string name, params object[] formatArgs)
        {
            var text = GetText(namespaceKey, typeKey, name);
            return text == null ? null : string.Format(text, formatArgs);
        }
    }
}
