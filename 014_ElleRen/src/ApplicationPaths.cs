/*
 * Builds the table of folders and files the program uses and hands it out through one shared
 * instance. The first read of Instance creates the object under a lock. Its constructor fixes the
 * executable, data, temp and profile roots, then derives the other folders from them. The roots
 * depend on the static BasePath, which replaces the executable folder, and on the portable-mode
 * flag, which moves the profile next to the program. Setting BasePath drops the instance so the
 * next read rebuilds every path. Changing a root through its property later needs
 * InitializeDerivedPath to refresh the folders built from it.
 */
namespace ElleRen
{
    using ElleRen.Core;

    using System;
    using System.Windows.Forms;
    using System.IO;

    public class ApplicationPaths
    {
        /// <summary>
        /// Lock object shared by every read of Instance, so two threads reading it at once cannot
        /// both build an instance.
        /// </summary>
        private static readonly object padlock = new object();
        /// <summary>
        /// Null until the first read of Instance, and null again after BasePath is set; the next
        /// read then constructs a fresh object.
        /// </summary>
        private static ApplicationPaths instance;
        /// <summary>
        /// Null means the folder of the running executable is used. A value replaces that folder as
        /// the root for ExePath, the Data folder and, in portable mode, the Profile folder.
        /// </summary>
        private static String basePath = null;
        private static String customProfilePath;

        // Paths
        private String patternDefinitionsPath;

        private String handwritingDefinitionDatabasePath;
        private String handwritingDefinitionDatabaseFile;
        private String styleSetsPath;
        private String typeSetsPath;
        private String graphicsPath;
        private String designPatternsPath;
        private String customDiagramsPath;
        private String filtersPath;
        private String dataPath;
        private String tempPath;
        private String exePath;
        private String templatesPath;
        private String codeTemplatesPath;
        private String documentationTemplatesPath;
        private String interactiveDocumentationTemplatesPath;
        private String systemCodeTemplatesPath;
        private String languagePath;
        private String profilePath;
        private String listsPath;
        private String environmentPath;
        private String serverRepositoryRootPath;
        private String serverTempRootPath;

        private ApplicationPaths()
        {
            this.InitializePaths();
        }

        public static ApplicationPaths Instance
        {
            get
            {
                // The null check and the creation both sit inside the lock, so the object is built
                // once between resets. Every read takes the lock, even after the object exists.
                lock (padlock)
                {
                    if (instance == null)
                    {
                        instance = new ApplicationPaths();
                    }

                    return instance;
                }
            }
        }

        public static String BasePath
        {
            get { return basePath; }
            set
            {
                basePath = value;

                // Dropping the cached instance instead of patching it makes the next Instance read
                // run InitializePaths again, so ExePath, DataPath and a portable profile follow
                // the new base. Any code still holding the old object keeps its old paths.
                instance = null;
            }
        }

        #region Properties

        public String PatternDefinitionsPath
        {
            get { return this.patternDefinitionsPath; }
            set { this.patternDefinitionsPath = value; }
        }

        public String HandwritingDefinitionDatabasePath
        {
            get { return this.handwritingDefinitionDatabasePath; }
            set { this.handwritingDefinitionDatabasePath = value; }
        }

        public String HandwritingDefinitionDatabaseFile
        {
            get { return this.handwritingDefinitionDatabaseFile; }
            set { this.handwritingDefinitionDatabaseFile = value; }
        }

        public String StyleSetsPath
        {
            get { return this.styleSetsPath; }
            set { this.styleSetsPath = value; }
        }

        public String TypeSetsPath
        {
            get { return this.typeSetsPath; }
            set { this.typeSetsPath = value; }
        }

        public String GraphicsPath
        {
            get { return this.graphicsPath; }
            set { this.graphicsPath = value; }
        }

        public String DesignPatternsPath
        {
            get { return this.designPatternsPath; }
            set { this.designPatternsPath = value; }
        }

        public String CustomDiagramsPath
        {
            get { return this.customDiagramsPath; }
            set { this.customDiagramsPath = value; }
        }

        public String FiltersPath
        {
            get { return this.filtersPath; }
            set { this.filtersPath = value; }
        }

        /// <summary>
        /// Like the other setters here, this only stores the value. The Languages and system code
        /// template folders change only after InitializeDerivedPath runs. ExamplesPath follows at
        /// once because it is computed on each read.
        /// </summary>
        public String DataPath
        {
            get { return this.dataPath; }
            set { this.dataPath = value; }
        }

        public String TempPath
        {
            get { return this.tempPath; }
            set { this.tempPath = value; }
        }

        public String ExePath
        {
            get { return this.exePath; }
            set { this.exePath = value; }
        }

        public String TemplatesPath
        {
            get { return this.templatesPath; }
            set { this.templatesPath = value; }
        }

        public String CodeTemplatesPath
        {
            get { return this.codeTemplatesPath; }
            set { this.codeTemplatesPath = value; }
        }

        public String DocumentationTemplatesPath
        {
            get { return this.documentationTemplatesPath; }
            set { this.documentationTemplatesPath = value; }
        }

        public String InteractiveDocumentationTemplatesPath
        {
            get { return this.interactiveDocumentationTemplatesPath; }
            set { this.interactiveDocumentationTemplatesPath = value; }
        }

        public String SystemCodeTemplatesPath
        {
            get { return this.systemCodeTemplatesPath; }
            set { this.systemCodeTemplatesPath = value; }
        }

        public String LanguagePath
        {
            get { return this.languagePath; }
            set { this.languagePath = value; }
        }

        /// <summary>
        /// Changing this alone leaves StyleSets, Templates, Environment and the other profile
        /// folders pointing at the old profile until InitializeDerivedPath is called. MacroPath and
        /// ReportsPath follow at once because they are computed on each read.
        /// </summary>
        public String ProfilePath
        {
            get { return this.profilePath; }
            set { this.profilePath = value; }
        }

        public String ListsPath
        {
            get { return this.listsPath; }
            set { this.listsPath = value; }
        }

        public String EnvironmentPath
        {
            get { return this.environmentPath; }
            set { this.environmentPath = value; }
        }
        /// <summary>
        /// The team server's repository (its projects, users, licences and messages), in the profile.
        /// </summary>
        public String ServerRepositoryRootPath
        {
            get { return this.serverRepositoryRootPath; }
            set { this.serverRepositoryRootPath = value; }
        }

        /// <summary>
        /// The team server's temporary files (uploads in progress, projects being written).
        /// </summary>
        public String ServerTempRootPath
        {
            get { return this.serverTempRootPath; }
            set { this.serverTempRootPath = value; }
        }
        /// <summary>
        /// A profile folder that the user chose; unset, the default profile folder.
        /// </summary>
        public static String CustomProfilePath
        {
            // With no custom value set, this reads Instance, which builds the shared object if it
            // does not exist yet. The folders derived in InitializeDerivedPath use ProfilePath,
            // not this value.
            get { return customProfilePath ?? Instance.ProfilePath; }
            set { customProfilePath = value; }
        }

        /// <summary>
        /// The folder of the portable settings files; unset, the settings provider's own folder.
        /// </summary>
        public static String CustomSettingsPath { get; set; }

        /// <summary>
        /// The example projects shipped with the program, in the data folder.
        /// </summary>
        public String ExamplesPath => Path.Combine(this.dataPath, "Examples");

        /// <summary>
        /// Computed on each read from the current templates folder. For example, a profile of C:\P
        /// gives C:\P\Templates\Diagrams once InitializeDerivedPath has run.
        /// </summary>
        public String DiagramTemplatesPath => Path.Combine(this.templatesPath, "Diagrams");

        public String MacroPath => Path.Combine(this.profilePath, "Macros");

        public String ReportsPath => Path.Combine(this.profilePath, "Reports");

        // The user's own environment files (ribbon, menu, toolbars, shortcut keys, toolbox, recent
        // projects, tool settings, diagram counters), in the profile's Environment folder.
        public String UserRibbonFileName => Path.Combine(this.environmentPath, "Ribbon.xml");

        public String UserClassicMenuFileName => Path.Combine(this.environmentPath, "ClassicMenu.xml");

        public String UserToolbarsFileName => Path.Combine(this.environmentPath, "Toolbars.xml");

        public String UserShortcutKeysFileName => Path.Combine(this.environmentPath, "ShortcutKeys.xml");

        public String ToolboxFileName => Path.Combine(this.environmentPath, "Toolbox.xml");

        public String RecentProjectsFileName => Path.Combine(this.environmentPath, "RecentProjects.xml");

        public String ToolSettingsFileName => Path.Combine(this.environmentPath, "ToolSettings.xml");

        public String DiagramCountersFileName => Path.Combine(this.environmentPath, "DiagramCounters.xml");
        #endregion Properties

        #region Public methods

        /// <summary>
        /// Rebuilds every derived folder from the current DataPath, ProfilePath and TempPath, so it
        /// must run after those are set and again whenever one of them changes. ExePath feeds none
        /// of them.
        /// </summary>
        public void InitializeDerivedPath()
        {
            this.languagePath = Path.Combine(this.dataPath, "Languages");
            // The built-in code templates come from the data folder, separate from the user's
            // CodeTemplatesPath under the profile.
            this.systemCodeTemplatesPath = Path.Combine(Path.Combine(this.dataPath, "Templates"), "Code");

            // This is the same folder that designPatternsPath gets further down: both become the
            // profile's DesignPatterns subfolder.
            this.patternDefinitionsPath = Path.Combine(this.profilePath, "DesignPatterns");
            this.handwritingDefinitionDatabasePath = Path.Combine(this.profilePath, "Handwriting");
            this.handwritingDefinitionDatabaseFile = Path.Combine(this.handwritingDefinitionDatabasePath, "Definitions.dat");
            this.styleSetsPath = Path.Combine(this.profilePath, "StyleSets");
            this.typeSetsPath = Path.Combine(this.profilePath, "Types");
            this.listsPath = Path.Combine(this.profilePath, "Lists");
            this.graphicsPath = Path.Combine(this.profilePath, "Graphics");
            this.filtersPath = Path.Combine(this.profilePath, "Filters");
            this.templatesPath = Path.Combine(this.profilePath, "Templates");
            // templatesPath must be assigned before the three lines that extend it. With profile
            // C:\P, code templates land in C:\P\Templates\Code and interactive ones in
            // C:\P\Templates\Interactive.
            this.codeTemplatesPath = Path.Combine(this.templatesPath, "Code");
            this.documentationTemplatesPath = Path.Combine(this.templatesPath, "Documentation");
            this.interactiveDocumentationTemplatesPath = Path.Combine(this.templatesPath, "Interactive");
            this.environmentPath = Path.Combine(this.profilePath, "Environment");
            this.designPatternsPath = Path.Combine(this.profilePath, "DesignPatterns");
            this.customDiagramsPath = Path.Combine(this.profilePath, "CustomDiagrams");
            this.serverRepositoryRootPath = Path.Combine(this.profilePath, "Repository");
            // The only derived path built on the temp root: a Server folder inside it.
            this.serverTempRootPath = Path.Combine(this.tempPath, "Server");
        }

        #endregion Public methods
        #region Private methods

        private void InitializePaths()
        {
            this.exePath = basePath ?? ApplicationPaths.GetExeDirectoryPath();
            this.dataPath = ApplicationPaths.GetDataDirectoryPath();
            this.tempPath = this.GetTempPath();
            this.profilePath = this.GetProfilePath();

            // Runs last because it reads the dataPath, profilePath and tempPath fields assigned
            // just above.
            this.InitializeDerivedPath();
        }

        private String GetProfilePath()
        {
            // In portable mode the profile lives in a Profile folder beside the program, or under
            // BasePath when set. For example, a program in D:\App gives D:\App\Profile.
            if (ApplicationInfo.RunAsPortable)
            {
                return Path.Combine(basePath ?? ApplicationPaths.GetExeDirectoryPath(), "Profile");
            }

            // Otherwise the profile is a fixed two-level folder under the user's roaming
            // ApplicationData. This branch also assigns profilePath itself, and InitializePaths
            // then assigns the same value again.
            String appdata = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            this.profilePath = Path.Combine(Path.Combine(appdata, "MelmeZa"), "ElleRen");

            return this.profilePath;
        }

        private String GetTempPath()
        {
            // A fixed subfolder of the system temp folder that Path.GetTempPath reports.
            return Path.Combine(Path.GetTempPath(), "SIM");
        }

        /// <summary>
        /// Creates the profile folder and the listed subfolders. Directory.CreateDirectory also
        /// creates any missing parents. The constructor does not call this, so callers decide when
        /// the tree is made.
        /// </summary>
        public void CreateProfileDirectoryTree()
        {
            // All creation shares one try block. The first failure, such as access denied, ends
            // the method silently and leaves the remaining folders uncreated, and the caller gets
            // no error.
            try
            {
                if (!Directory.Exists(this.profilePath))
                {
                    Directory.CreateDirectory(this.profilePath);
                }

                if (!Directory.Exists(this.styleSetsPath))
                {
                    Directory.CreateDirectory(this.styleSetsPath);
                }

                if (!Directory.Exists(this.templatesPath))
                {
                    Directory.CreateDirectory(this.templatesPath);
                }

                if (!Directory.Exists(this.codeTemplatesPath))
                {
                    Directory.CreateDirectory(this.codeTemplatesPath);
                }

                if (!Directory.Exists(this.documentationTemplatesPath))
                {
                    Directory.CreateDirectory(this.documentationTemplatesPath);
                }

                if (!Directory.Exists(this.typeSetsPath))
                {
                    Directory.CreateDirectory(this.typeSetsPath);
                }

                if (!Directory.Exists(this.listsPath))
                {
                    Directory.CreateDirectory(this.listsPath);
                }

                if (!Directory.Exists(this.graphicsPath))
                {
                    Directory.CreateDirectory(this.graphicsPath);
                }

                if (!Directory.Exists(this.filtersPath))
                {
                    Directory.CreateDirectory(this.filtersPath);
                }

                if (!Directory.Exists(this.environmentPath))
                {
                    Directory.CreateDirectory(this.environmentPath);
                }

                if (!Directory.Exists(this.designPatternsPath))
                {
                    Directory.CreateDirectory(this.designPatternsPath);
                }

                if (!Directory.Exists(this.customDiagramsPath))
                {
                    Directory.CreateDirectory(this.customDiagramsPath);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Returns the directory of the running executable as reported by Windows Forms. It ignores
        /// BasePath, unlike ExePath.
        /// </summary>
        public static String GetExeDirectoryPath()
        {
            return Path.GetDirectoryName(Application.ExecutablePath);
        }

        private static String GetDataDirectoryPath()
        {
            // Static, so it reads basePath directly instead of the exePath field. Both resolve to
            // the same root, giving that root's Data subfolder.
            return Path.Combine(basePath ?? ApplicationPaths.GetExeDirectoryPath(), "Data");
        }

        #endregion Private methods
    }
}
