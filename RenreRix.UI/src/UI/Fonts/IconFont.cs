/*
 * Holds icon glyphs as Unicode private-use characters for an icon font.
 */
namespace RenreRix.UI.Fonts
{
    public static class IconFont
    {
        public const string Inspection = "\ue900";
    }
}
