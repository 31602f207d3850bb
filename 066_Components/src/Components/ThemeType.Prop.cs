/*
 * Themes: Default at zero, then prop store and prop package.
 */
namespace Components
{
    public enum ThemeType
    {
        Default,
        PropStore,
        PropPackage,
    }
}
