/*
 * A WinForms user control that collects source-code files for import into a checkbox tree. The
 * language panel at the top raises files, folders or projects events, and the add-files button
 * opens a file dialog filtered by the active language. Each path adds nodes to the tree, then
 * writes a language onto the IOItem tag of each added node. The select-all, none and invert
 * buttons change check state on visible nodes only. SelectedFiles reads the chosen files back from
 * the tree, and choosing projects also sets RecommendedProjectName.
 */
using GarreTix.Localization;

using ElleRen.Core.Projecting.SourceCodeAnalysis;

using ElleRen.Dialogs.Importing.Common;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using ElleRen.Svg;
using GarreTix.Common.Lists;
using ElleRen.Resources.Properties;
using GarreTix.Controls.FastTree;
using GarreTix.Common.Utils;
using System.ComponentModel;

namespace ElleRen.Dialogs.Importing.SourceCode
{
    using Resources = ElleRen.Resources.Properties.Resources;


    /// <summary>
    /// Carries a language and the files chosen for it; FileHierarchy is optional and stays null
    /// when omitted.
    /// </summary>
    public class SourceCodeFilesEventArgs : EventArgs
    {
        private SourceCodeLanguage language;
        private string[] files;
        private Hierarchy<string> fileHierarchy;

        public SourceCodeLanguage Language
        {
            get { return language; }
        }

        public string[] Files
        {
            get { return files; }
        }

        public Hierarchy<string> FileHierarchy
        {
            get { return fileHierarchy; }
        }

        /// <summary>
        /// The files array is kept as the reference passed in, not copied.
        /// </summary>
        public SourceCodeFilesEventArgs(SourceCodeLanguage language, string[] files, Hierarchy<string> fileHierarchy = null)
        {
            this.language = language;
            this.files = files;
            this.fileHierarchy = fileHierarchy;
        }

    }

    public class SourceCodeFilesPicker : UserControl, ILocalizable
    {
        private Button invertButton;
        private Button noneButton;
        private GarreTix.Controls.FastTree.FastTree filesTree;
        private Button selectAllButton;
        private OpenFileDialog openFileDialog;
        private FolderBrowserDialog folderBrowserDialog;
        /// <summary>
        /// Supplies ActiveLanguage and raises the three selection events wired up in
        /// InitializeComponent.
        /// </summary>
        private SourceCodeLanguageFilesPanel sourceCodeLanguageFilesPanel;

        public IList<FileItem> SelectedFiles
        {
            get { return filesTree.GetSelectedFiles(); }
        }

        public SourceCodeLanguage ActiveLanguage { get { return sourceCodeLanguageFilesPanel.ActiveLanguage; } }

        /// <summary>
        /// Hidden from designer serialization, so a value set at run time is never written into
        /// generated layout code.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string RecommendedProjectName { get; private set; }

        /// <summary>
        /// Stays null here, so Dispose has nothing extra to release unless a designer container is
        /// assigned.
        /// </summary>
        private IContainer components = null;

        public SourceCodeFilesPicker()
        {
            InitializeComponent();
            // Any exception from tree setup or localization is caught and discarded, so
            // construction still completes.
            try
            {
                if (!DesignMode)
                {
                    InitializeTreeView();
                    ApplyLocalization();
                }
            }
            catch { }
        }

        private void InitializeTreeView()
        {
            // Registers two SVG icons under the keys "folder" and "file" and gives the list to the
            // tree.
            AnyImageList imageList = new AnyImageList();
            imageList.AddImage("folder", SvgIcon.FromBytes(Resources.Folder1));
            imageList.AddImage("file", SvgIcon.FromBytes(Resources.SourceCode1));
            filesTree.ImageList = imageList;
        }

        private void SetActiveLanguageToNodes(List<FastTreeNode> addedNodes)
        {
            SetLanguageToNodes(ActiveLanguage, addedNodes);
        }

        /// <summary>
        /// Nodes whose Tag is not an IOItem are skipped and keep their current language.
        /// </summary>
        private void SetLanguageToNodes(SourceCodeLanguage language, List<FastTreeNode> addedNodes)
        {
            foreach (var node in addedNodes)
            {
                IOItem ioItem = node.Tag as IOItem;
                if (ioItem != null)
                {
                    ioItem.Language = language;
                }
            }
        }

        private void AddFilesButton_Click(object sender, EventArgs e)
        {
            // Restricts the dialog to the active language's file types and allows several files to
            // be picked at once.
            openFileDialog.Multiselect = true;
            openFileDialog.Filter = ActiveLanguage.FilesFilter;
            if (DialogResult.OK == openFileDialog.ShowDialog(this))
            {
                string[] files = openFileDialog.FileNames;

                AddFiles(files);
            }
        }

        /// <summary>
        /// Copies the tree's returned nodes into a new list, refreshes the tree display, then
        /// stamps the nodes with the active language; callers in this control ignore the returned
        /// list.
        /// </summary>
        private List<FastTreeNode> AddFiles(string[] files)
        {
            List<FastTreeNode> addedNodes = new List<FastTreeNode>();
            addedNodes.AddRange(filesTree.AddFiles(files));

            filesTree.UpdateContent();

            SetActiveLanguageToNodes(addedNodes);
            return addedNodes;
        }

        private void SelectAllButton_Click(object sender, EventArgs e)
        {
            filesTree.CheckAllVisible();
        }

        private void NoneButton_Click(object sender, EventArgs e)
        {
            filesTree.UncheckAllVisible();
        }

        private void InvertButton_Click(object sender, EventArgs e)
        {
            filesTree.InvertCheckedVisible();
        }

        public SpecializedLocalizer ApplyLocalization()
        {
            SpecializedLocalizer result = Localizer.Instance.GetFormLocalizer(this);
            result.AutoLocalizeControl(this);
            return result;
        }

        public string LocalizedFormName
        {
            get { return "SourceCodeImport"; }
        }

        private void SourceCodeLanguageFilesPanel_SourceCodeFilesSelected(object sender, SourceCodeFilesEventArgs e)
        {
            // Goes through AddFiles, so the nodes get ActiveLanguage rather than e.Language.
            AddFiles(e.Files);
        }

        private void SourceCodeLanguageFilesPanel_SourceCodeFoldersSelected(object sender, SourceCodeFoldersEventArgs e)
        {
            // A pattern such as "*.cs;*.csx" becomes two entries that are passed to the tree for
            // every folder.
            string[] pattern = e.Language.FilesPattern.Split(';');
            foreach (string folder in e.Folders)
            {
                var nodes = filesTree.AddFoldersAndFiles(folder, pattern);

                // Each folder's nodes get the language carried by the event.
                SetLanguageToNodes(e.Language, nodes);
            }
        }

        private void SourceCodeLanguageFilesPanel_SourceCodeProjectsSelected(object sender, SourceCodeProjectsEventArgs e)
        {
            var hierarchies = e.FileHierarchies;
            foreach (var projectFile in e.ProjectFiles)
            {
                // Overwritten on every pass, so the last project in the list wins, even one with
                // no hierarchy; for "C:\src\App.csproj" the name becomes "App".
                RecommendedProjectName = Path.GetFileNameWithoutExtension(projectFile);
                // Projects with no entry in the hierarchy dictionary add no nodes.
                if (hierarchies.TryGetValue(projectFile, out var hierarchy))
                {
                    var nodes = filesTree.AddFileHierarchy(hierarchy);

                    SetLanguageToNodes(e.Language, nodes);
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: the tree is anchored on all four sides so it grows with the control,
        /// the three selection buttons are anchored bottom-right beside it, and the language panel
        /// is docked to the top.
        /// </summary>
        private void InitializeComponent()
        {
            this.invertButton = new Button();
            this.noneButton = new Button();
            this.filesTree = new GarreTix.Controls.FastTree.FastTree();
            this.selectAllButton = new Button();
            this.openFileDialog = new OpenFileDialog();
            this.folderBrowserDialog = new FolderBrowserDialog();
            this.sourceCodeLanguageFilesPanel = new SourceCodeLanguageFilesPanel();
            this.SuspendLayout();
            // 
            // invertButton
            // 
            this.invertButton.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.invertButton.Location = new Point(394, 388);
            this.invertButton.Name = "invertButton";
            this.invertButton.Size = new Size(90, 23);
            this.invertButton.TabIndex = 17;
            this.invertButton.Text = "%%Buttons.SelectInvert";
            this.invertButton.UseVisualStyleBackColor = true;
            this.invertButton.Click += new EventHandler(this.InvertButton_Click);
            // 
            // noneButton
            // 
            this.noneButton.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.noneButton.Location = new Point(394, 359);
            this.noneButton.Name = "noneButton";
            this.noneButton.Size = new Size(90, 23);
            this.noneButton.TabIndex = 16;
            this.noneButton.Text = "%%Buttons.SelectNone";
            this.noneButton.UseVisualStyleBackColor = true;
            this.noneButton.Click += new EventHandler(this.NoneButton_Click);
            // 
            // filesTree
            // 
            this.filesTree.AllowDragNode = true;
            this.filesTree.AllowDrop = true;
            this.filesTree.AllowMultipleNodesSelection = true;
            this.filesTree.AllowRename = false;
            this.filesTree.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
            | AnchorStyles.Left)
            | AnchorStyles.Right)));
            this.filesTree.BackColor = SystemColors.Window;
            this.filesTree.CheckAlsoNestedNodes = true;
            this.filesTree.DefaultNodeIcon = null;
            this.filesTree.ForeColor = SystemColors.WindowText;
            this.filesTree.ImageList = null;
            this.filesTree.ItemHeight = 20;
            this.filesTree.LevelOffset = 20;
            this.filesTree.Location = new Point(3, 58);
            this.filesTree.Name = "filesTree";
            this.filesTree.SelectedNode = null;
            this.filesTree.ShowCheckboxes = true;
            this.filesTree.ShowSearchBox = true;
            this.filesTree.Size = new Size(388, 353);
            this.filesTree.TabIndex = 11;
            // 
            // selectAllButton
            // 
            this.selectAllButton.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.selectAllButton.Location = new Point(394, 330);
            this.selectAllButton.Name = "selectAllButton";
            this.selectAllButton.Size = new Size(90, 23);
            this.selectAllButton.TabIndex = 15;
            this.selectAllButton.Text = "%%Buttons.SelectAll";
            this.selectAllButton.UseVisualStyleBackColor = true;
            this.selectAllButton.Click += new EventHandler(this.SelectAllButton_Click);
            // 
            // sourceCodeLanguageFilesPanel
            // 
            this.sourceCodeLanguageFilesPanel.Dock = DockStyle.Top;
            this.sourceCodeLanguageFilesPanel.Location = new Point(0, 0);
            this.sourceCodeLanguageFilesPanel.Name = "sourceCodeLanguageFilesPanel";
            this.sourceCodeLanguageFilesPanel.Size = new Size(487, 55);
            this.sourceCodeLanguageFilesPanel.TabIndex = 18;
            this.sourceCodeLanguageFilesPanel.SourceCodeFilesSelected += new EventHandler<SourceCodeFilesEventArgs>(this.SourceCodeLanguageFilesPanel_SourceCodeFilesSelected);
            this.sourceCodeLanguageFilesPanel.SourceCodeFoldersSelected += new EventHandler<SourceCodeFoldersEventArgs>(this.SourceCodeLanguageFilesPanel_SourceCodeFoldersSelected);
            this.sourceCodeLanguageFilesPanel.SourceCodeProjectsSelected += new EventHandler<SourceCodeProjectsEventArgs>(this.SourceCodeLanguageFilesPanel_SourceCodeProjectsSelected);
            // 
            // SourceCodeFilesPicker
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.Controls.Add(this.sourceCodeLanguageFilesPanel);
            this.Controls.Add(this.invertButton);
            this.Controls.Add(this.noneButton);
            this.Controls.Add(this.filesTree);
            this.Controls.Add(this.selectAllButton);
            this.Name = "SourceCodeFilesPicker";
            this.Size = new Size(487, 411);
            this.ResumeLayout(false);
        }

    }
}
