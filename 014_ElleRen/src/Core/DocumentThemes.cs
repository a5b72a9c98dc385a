using System.Collections.Generic;
using System.IO;
using ElleRen.Core.Generation.DocumentThemes;

namespace ElleRen.Core
{
    /// <summary>
    /// The documentation themes of the user's profile (its Themes folder), loaded once at start and
    /// offered in every project.
    /// </summary>
    public static class DocumentThemes
    {
        public static List<DocumentTheme> GlobalThemes { get; } = new List<DocumentTheme>();

        public static string GlobalThemesPath => Path.Combine(ApplicationPaths.Instance.ProfilePath, "Themes");

        public static void LoadGlobalThemes()
        {
            GlobalThemes.Clear();
            if (!Directory.Exists(GlobalThemesPath))
                return;
            foreach (string file in Directory.GetFiles(GlobalThemesPath, "*.simdth"))
            {
                DocumentTheme theme = DocumentTheme.Load(file);
                theme.IsGlobal = true;
                GlobalThemes.Add(theme);
            }
        }
    }
}
