/*
 * Lists the language packs found under LanguagePath, one LocalizationInfo per subdirectory, sorted
 * by native language name. The shared instance is built and loaded on first access to Instance.
 * Changing LanguagePath discards it, so the next access rescans the new directory.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;

namespace GarreTix.Localization
{
    public class LocalizationManager
	{
        private static string languagePath;
        private static LocalizationManager instance;

        private List<LocalizationInfo> localizations = new List<LocalizationInfo>();

        public static string LanguagePath
        {
            get { return languagePath; }
            set
            {
                languagePath = value;
                // Clearing the cached instance forces Instance to rebuild with the new path
                // instead of returning the old list.
                instance = null;
            }
        }

        #region SupportProperties
        public static LocalizationManager Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new LocalizationManager();
                    // Load runs exactly once per created instance, right after construction.
                    instance.Load();
                }
                return instance;
            }
        }
        public ReadOnlyCollection<LocalizationInfo> Localizations
		{
			get { return localizations.AsReadOnly(); }
		}
		#endregion SupportProperties
		
		/// <summary>
        /// Initializes a new instance of the <see cref="LocalizationManager"/> class.
		/// </summary>
		public LocalizationManager()
		{
		}

		/// <summary>
		/// Loads all localizations present in the localization path defined.
		/// </summary>
		public void Load()
		{
			// With no path set, the list stays empty rather than scanning the working directory.
			if (string.IsNullOrEmpty(languagePath))
			{
				return;
			}
            // Every subdirectory is treated as a pack; FromDirectory loads its Language.resx, so a
            // folder without that file throws here and stops the scan.
            foreach (string file in Directory.GetDirectories(languagePath))
            {
                LocalizationInfo li = LocalizationInfo.FromDirectory(file);
                localizations.Add(li);
            }
            // Sorting by native name gives a stable display order, for example "Deutsch" before
            // "English".
            localizations = localizations.OrderBy(x => x.LocalLanguageName).ToList();
		}



	}//LocalizationManager
}
