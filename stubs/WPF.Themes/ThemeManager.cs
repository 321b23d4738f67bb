// Stand-in for the WPF.Themes library (ThemeManager), which no package registry serves: only the
// member the application uses. It ships no theme dictionaries of its own; the themes it names are
// the system themes that WPF itself carries (PresentationFramework.<Theme> assemblies).
namespace WPF.Themes
{
    public static class ThemeManager
    {
        public static string[] GetThemes()
        {
            return new string[] { "Aero", "Aero2", "AeroLite", "Classic", "Luna", "Royale" };
        }
    }
}
