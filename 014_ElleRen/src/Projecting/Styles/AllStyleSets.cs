using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO;


namespace ElleRen.Core.Projecting.Styles
{
    /// <summary>
    /// Single shared registry of style sets, keyed by file name without extension; sets are loaded
    /// from disk only on first request.
    /// </summary>
    public class AllStyleSets
    {
        private static AllStyleSets instance;

        private Dictionary<string, StyleSet> styleSets = new Dictionary<string, StyleSet>();
        private Dictionary<string, string> styleSetsFileNames = new Dictionary<string, string>();

        private AllStyleSets()
        {

        }

        /// <summary>
        /// Ziskani jedine instance AllStyleSets.
        /// </summary>
        public static AllStyleSets Instance
        {
            // Lock makes creation of the single instance happen once even when several threads ask
            // at the same time.
            get
            {
                lock (padlock)
                {
                    if (instance == null)
                    {
                        instance = new AllStyleSets();
                    }
                    return instance;
                }
            }
        }

        public StyleSet GetStyleSet(string name)
        {
            if (styleSets.ContainsKey(name))
            {
                // A null entry means the set is listed but not loaded yet, so the file is loaded
                // on first request and cached.
                if (styleSets[name] == null)
                {
                    styleSets[name] = StyleSet.Load(styleSetsFileNames[name]);
                }

                return styleSets[name];
            }

            // Unknown names return null instead of throwing.
            return null;
        }

        /// <summary>The number of style sets listed.</summary>
        public int Count => styleSets.Count;

        /// <summary>Tells that a style set was changed, so lists of them show it again.</summary>
        public event EventHandler StyleSetChanged;

        /// <summary>The file of the listed style set of the name; null for a name that is not listed.</summary>
        public GarreTixPath GetFileNameOfStyleSet(string name)
        {
            return name != null && styleSetsFileNames.TryGetValue(name, out string fileName) ? new GarreTixPath(PathKind.LocalComputer, fileName) : null;
        }

        /// <summary>Drops the loaded copy of the set, so it is read from its file the next time.</summary>
        public void InvalidateCachedStyleSet(string name)
        {
            if (name != null && styleSets.ContainsKey(name))
                styleSets[name] = null;
            StyleSetChanged?.Invoke(this, EventArgs.Empty);
        }

        public IEnumerable<string> GetStyleSetsNames()
        {
            return styleSets.Keys.ToArray();
        }

        /// <summary>
        /// Nacte seznam vsech dostupnych stylu ze slozky.
        /// </summary>
        public static void LoadList()
        {
            // Every file in the folder is taken, whatever its extension.
            string[] files = Directory.GetFiles(ApplicationPaths.Instance.StyleSetsPath);
            foreach (string path in files)
            {
                string name = Path.GetFileNameWithoutExtension(path);
                // Add throws on a duplicate name, so two files differing only in extension, or
                // calling LoadList twice, fails.
                Instance.styleSets.Add(name, null);
                Instance.styleSetsFileNames.Add(name, path);
            }
        }

        private static readonly object padlock = new object();
    }
}
