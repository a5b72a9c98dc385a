/*
 * Lets the user pick a source-code language and then a project or solution file, a directory, or a
 * set of files, and raises one of three events carrying the chosen language and paths. The
 * constructor fills the language combo box and restores the language saved in settings. Choosing a
 * language enables the project button only when that language has a project filter. For a project,
 * the listed source files are loaded and rebuilt into a hierarchy rooted at the project's
 * directory; for a .sln, the files come from each project the solution lists. A
 * SourceCodeProjectLoadingException shows a localized message instead of raising the event.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using GarreTix.Localization;
using System.IO;
using ElleRen.Core.Projecting.SourceCodeAnalysis;
using ElleRen.Core.AnalyticalTools.SourceCodeAnalysis;
using ElleRen.Core;
using GarreTix.Common.Utils;

namespace ElleRen.Dialogs.Importing.SourceCode
{
    using Properties = ElleRen.Properties;

    public partial class SourceCodeLanguageFilesPanel : UserControl, ILocalizable
    {
        #region Events

        public event EventHandler<SourceCodeFilesEventArgs> SourceCodeFilesSelected;

        protected void OnSourceCodeFilesSelected(SourceCodeFilesEventArgs e)
        {
            SourceCodeFilesSelected?.Invoke(this, e);
        }

        public event EventHandler<SourceCodeFoldersEventArgs> SourceCodeFoldersSelected;

        protected void OnSourceCodeFoldersSelected(SourceCodeFoldersEventArgs e)
        {
            SourceCodeFoldersSelected?.Invoke(this, e);
        }

        public event EventHandler<SourceCodeProjectsEventArgs> SourceCodeProjectsSelected;

        protected void OnSourceCodeProjectsSelected(SourceCodeProjectsEventArgs e)
        {
            SourceCodeProjectsSelected?.Invoke(this, e);
        }


        #endregion

        #region Methods

        /// <summary>
        /// Index 0 is selected first so some language stays active when the saved name matches no
        /// definition. Otherwise the first language whose definition name equals the saved setting
        /// is selected.
        /// </summary>
        private void BindLanguages()
        {
            var languages = SourceCodeLanguages.Default.Items;
            languageComboBox.SetItems(languages);
            languageComboBox.SelectedIndex = 0;
            
            var defaultLanguageName = Properties.Settings.Default.SourceCodeImportLanguage;
            var defaultLanguage = languages.FirstOrDefault(x => x.Definition.Name == defaultLanguageName);
            
            if(defaultLanguage != null)
            {
                languageComboBox.SelectedIndex = languages.IndexOf(defaultLanguage);
            }
        }

        #endregion

        #region ILocalizable Members

        public GarreTix.Localization.SpecializedLocalizer ApplyLocalization()
        {
            var localizer = GarreTix.Localization.Localizer.Instance.GetFormLocalizer(this);
            localizer.AutoLocalizeControl(this);

            return localizer;
        }

        public string LocalizedFormName { get { return "SourceCodeImport"; } }

        #endregion

        public SourceCodeLanguageFilesPanel()
        {
            InitializeComponent();
            // Any exception from binding or localization is swallowed, so the panel still
            // constructs, possibly with an empty combo box and unlocalized "##" texts.
            try
            {
                // Binding and localization are skipped in the designer, where settings and the
                // language list are not needed.
                if (!DesignMode)
                {
                    BindLanguages();
                    ApplyLocalization();
                }
            }
            catch
            {
            }
        }

        private void LanguageComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // AddProjectButton_Click uses ProjectFilter as its dialog filter, so the button is
            // only usable for languages that define one.
            addProjectButton.Enabled = ActiveLanguage.ProjectFilter != null;
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public SourceCodeLanguage ActiveLanguage
        {
            get
            {
                // Null when nothing is selected or the selected item is not a SourceCodeLanguage.
                return languageComboBox?.SelectedItem as SourceCodeLanguage;
            }
        }

        private void AddProjectButton_Click(object sender, EventArgs e)
        {
            try
            {
                var dlg = new OpenFileDialog();
                dlg.Multiselect = false;
                dlg.Filter = ActiveLanguage.ProjectFilter;
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    var loader = new SourceCodeFileLoader(ActiveLanguage);
                    var projectFileName = dlg.FileName;
                    var hierarchyFiles = new List<string>();

                    // GetSolutionFiles returns an empty list unless the name ends in .sln. For
                    // "App.sln" this adds the files of every existing listed project. For
                    // "App.csproj" it adds nothing, and the project's own files are added below.
                    hierarchyFiles.AddRange(GetSolutionFiles(projectFileName));

                    // The extension test lower-cases the name first, so ".SLN" also counts as a
                    // solution and is never passed to LoadFilesFromProjectFile.
                    if(!projectFileName.ToLower().EndsWith(".sln"))
                    {
                        hierarchyFiles.AddRange(loader.LoadFilesFromProjectFile(projectFileName));
                    }

                    // Relative structure is rebuilt against the project file's own directory, the
                    // same directory GetSolutionFiles resolves project paths against.
                    var fileHierarchy = IOUtils.RestoreFileHierarchy(hierarchyFiles.ToArray(), Path.GetDirectoryName(projectFileName));
                    var fileHierarchyDictionary = new Dictionary<string, Hierarchy<string>>();
                    fileHierarchyDictionary.Add(projectFileName, fileHierarchy);

                    // The event carries exactly one project file, and the dictionary holds one
                    // hierarchy keyed by that same path.
                    OnSourceCodeProjectsSelected(new SourceCodeProjectsEventArgs(ActiveLanguage, new string[] { dlg.FileName }, fileHierarchyDictionary));
                }
            }
            catch(Core.AnalyticalTools.SourceCodeAnalysis.SourceCodeProjectLoadingException)
            {
                // Reached both for project loaders that reject a file and for solutions whose
                // header is not recognized, since GetSolutionFiles converts that FormatException.
                GarreTix.Localization.Localizer.Instance.ShowLocalizedMessageBox("NotSupportedProjectFormat", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Project paths in a solution are relative to the solution's directory, so each is
        /// combined with it. Projects whose file does not exist are skipped without notice.
        /// </summary>
        private IEnumerable<string> GetSolutionFiles(string projectFileName)
        {
            var result = new List<string>();
            if (projectFileName.ToLower().EndsWith(".sln"))
            {
                try
                {

                    var loader = new SourceCodeFileLoader(ActiveLanguage);
                    var solutionLoader = new VisualStudioSolutionLoader(projectFileName);
                    var projects = solutionLoader.LoadProjectPaths();
                    foreach (var project in projects)
                    {
                        var projectPath = Path.Combine(Path.GetDirectoryName(projectFileName), project.Path);
                        if (File.Exists(projectPath))
                        {
                            result.AddRange(loader.LoadFilesFromProjectFile(projectPath));
                        }
                    }
                }
                catch(FormatException ex)
                {
                    // The FormatException thrown for an unknown solution header is wrapped so
                    // AddProjectButton_Click's catch reports it as an unsupported project format.
                    throw new Core.AnalyticalTools.SourceCodeAnalysis.SourceCodeProjectLoadingException(ex.Message, ex);
                }
            }
            return result;
        }


        /// <summary>
        /// Only the chosen folder path is passed on; no files are enumerated here.
        /// </summary>
        private void AddDirectoryButton_Click(object sender, EventArgs e)
        {
            var dlg = new FolderBrowserDialog();
            if (dlg.ShowDialog(this) == DialogResult.OK)
            {
                OnSourceCodeFoldersSelected(new SourceCodeFoldersEventArgs(ActiveLanguage, new string[] { dlg.SelectedPath }));
            }
        }

        /// <summary>
        /// The files event gets every chosen path and null as its third argument.
        /// </summary>
        private void AddFilesButton_Click(object sender, EventArgs e)
        {
            var dlg = new OpenFileDialog();
            dlg.Multiselect = true;
            dlg.Filter = ActiveLanguage.FilesFilter;
            if (dlg.ShowDialog(this) == DialogResult.OK)
            {
                var results = dlg.FileNames;

                OnSourceCodeFilesSelected(new SourceCodeFilesEventArgs(ActiveLanguage, results, null));
            }
        }
    }

    /// <summary>
    /// Read-only data for the project event. FileHierarchies maps a project file path to its file
    /// hierarchy and is null when the constructor is called without it.
    /// </summary>
    public class SourceCodeProjectsEventArgs : EventArgs
    {
        private SourceCodeLanguage language;
        private string[] projectFiles;
        private Dictionary<string, Hierarchy<string>> fileHierarchies;

        public SourceCodeLanguage Language
        {
            get { return language; }
        }

        public string[] ProjectFiles
        {
            get { return projectFiles; }
        }

        public Dictionary<string, Hierarchy<string>> FileHierarchies
        {
            get { return fileHierarchies; }
        }

        public SourceCodeProjectsEventArgs(SourceCodeLanguage language, string[] projectFiles, Dictionary<string, Hierarchy<string>> fileHierarchies = null)
        {
            this.language = language;
            this.projectFiles = projectFiles;
            this.fileHierarchies = fileHierarchies;
        }
    }
}
