/*
 * Lets the user pick one model element from projects referenced by the given project, or from
 * projects added through the toolbar from a local file or a server repository, and exposes the
 * pick as a ReferencedProjectElement. The constructor builds the toolbar, then loads each existing
 * reference synchronously and adds it to the tree as a project node holding folders, diagrams and
 * elements. On OK the selected element is paired with a project reference link, either found in
 * the current project or created for it. Projects added in the dialog are recorded in
 * newReferencedProjects and disposed once their nodes are built.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ElleRen.Core.Projecting;
using ElleRen.Svg;
using GarreTix.Controls.Base;
using GarreTix.Controls.BetterToolbars.Model;
using GarreTix.Controls.BetterToolbars.Rendering;
using GarreTix.Controls.BetterToolbars.Toolbar;
using GarreTix.Controls.FastTree;
using GarreTix.Localization;
using ElleRen.Resources.Properties;
using System.Linq;
using ElleRen.Core.Client;
using EvnoRio.Gui.Forms.Repository;
using ElleRen.Core;

namespace ElleRen.Dialogs.Pickers
{
    public class ExternalElementPickerForm : DialogForm
    {
        private BetterToolbar mainToolbar;
        /// <summary>
        /// Projects loaded through the toolbar buttons; each is disposed right after its nodes are
        /// built, while the list still holds it.
        /// </summary>
        private List<Project> newReferencedProjects = new List<Project>();
        private GarreTix.Controls.BetterToolbars.Model.Item addProjectButton;
        private GarreTix.Controls.BetterToolbars.Model.Item addServerProjectButton;
        private GarreTix.Controls.BetterToolbars.Model.Item collapseAllButton;
        private GarreTix.Controls.BetterToolbars.Model.Item expandAllButton;
        /// <summary>
        /// The project whose references are listed; reference paths are resolved against it and
        /// reference links are looked up in it.
        /// </summary>
        private Project project;
        /// <summary>
        /// Stays null until OK is clicked on a node whose tag is a ModelElementBase.
        /// </summary>
        private ReferencedProjectElement selectedElement;
        private Button okButton;
        private Button cancelButton;
        private GarreTix.Controls.FastTree.FastTree pickerTree;
        private Panel panel;
        private System.ComponentModel.IContainer components = null;

        #region constructors


        public ExternalElementPickerForm(Project project)
        {
            InitializeComponent();
            InitializeScalingAndTheme();
            this.InitializeToolbar();
            this.project = project;
            // Set before LoadReferencedProjects so the "project", "model" and type-name image keys
            // resolve when the nodes are built.
            pickerTree.ImageList = ElleRen.Core.Icons.ProjectTreeIcons.ImageList;
            this.LoadReferencedProjects();
            // Must come after InitializeToolbar, which creates the button; the server option is
            // offered only when the application processor has a client.
            this.addServerProjectButton.Available = project.ApplicationProcessor.Client != null;
        }

        private void InitializeToolbar()
        {
            // The toolbar gets this form's localizer, and buttons are added by name, such as
            // "AddProjectReference".
            var loc = Localizer.Instance.GetLocalizer(this);
            mainToolbar = new BetterToolbar();
            mainToolbar.Renderer = GarreTix.Controls.ApplicationDefaults.DefaultBetterToolbarRenderer;
            mainToolbar.Localizer = loc;
            mainToolbar.AutoHeight = true;
            mainToolbar.Dock = DockStyle.Top;
            mainToolbar.Visible = true;
            this.Controls.Add(mainToolbar);
            this.addProjectButton = mainToolbar.AddButton("AddProjectReference", SvgIcon.FromBytes(global::ElleRen.Resources.Properties.Resources.Add1), addProjectButton_Click);
            this.addServerProjectButton = mainToolbar.AddButton("AddServerProjectReference", SvgIcon.FromBytes(global::ElleRen.Resources.Properties.Resources.Add1), addServerProjectButton_Click);
            mainToolbar.AddSeparator();
            this.collapseAllButton = mainToolbar.AddButton("CollapseAll", SvgIcon.FromBytes(global::ElleRen.Resources.Properties.Resources.CollapseTree), collapseAllButton_Click);
            this.expandAllButton = mainToolbar.AddButton("ExpandAll", SvgIcon.FromBytes(global::ElleRen.Resources.Properties.Resources.ExpandTree), expandAllButton_Click);
        }
        #endregion
        #region localization

        public override string LocalizedFormName
        {
            get
            {
                return "ExternalElementPickerForm";
            }
        }


        #endregion
        #region methods

        private void LoadReferencedProjects()
        {
            foreach (ProjectReferenceLink reference in project.ProjectReferences)
            {
                // Null entries in ProjectReferences are skipped.
                if (reference != null)
                {
                    // The reference file name is resolved to an absolute path against the current
                    // project; .Result blocks the UI thread until loading finishes, and a null
                    // result skips that reference.
                    var refProject = ProjectHelper.LoadAnyProjectAsync(project.GetAbsolutePath(reference.FileName), false).Result;
                    if (refProject != null)
                    {
                        refProject.IsTemporary = true;
                        AddProjectToTree(refProject, pickerTree);
                    }
                }
            }
            // The tree content is updated once, after all referenced projects are added.
            pickerTree.UpdateContent();
        }

        private void AddProjectToTree(Project refProject, GarreTix.Controls.FastTree.FastTree tree)
        {
            if (refProject is null)
                return;
            // The root node is tagged with the Project itself; project, folder and diagram nodes
            // are not ModelElementBase, so OK on them produces no selection.
            var rootNode = (tree.AddNode(new FastTreeNode(refProject.Name) { Tag = refProject }));
            rootNode.ImageKey = "project";
            foreach (var folder in refProject.Folders)
            {
                AddFolderToTree(folder, rootNode);

            }
            foreach (ModelElementBase element in refProject.ElementBases)
            {
                AddElementToTree(element, rootNode);
            }
           
        }

        private void AddFolderToTree(Folder folder, FastTreeNode parentNode)
        {
            var folderNode = parentNode.AddNode(new FastTreeNode(folder.Name) { Tag = folder });
            folderNode.ImageKey = "model";

            // Depth-first: nested folders come first, then diagrams, then the folder's own
            // elements, which gives the order shown in the tree.
            foreach (var nestedFolder in folder.NestedFolders)
            {
                AddFolderToTree(nestedFolder, folderNode);

            }
            foreach (var diagram in folder.Diagrams)
            {
                AddDiagramToTree(diagram, folderNode);

            }
            foreach (ModelElementBase element in folder.ElementBases)
            {
                AddElementToTree(element, folderNode);
            }
        }

        private void AddElementToTree(ModelElementBase element, FastTreeNode parentNode)
        {
            var elementNode = parentNode.AddNode(new FastTreeNode(element.GetDescribedName()) { Tag = element });
            // The icon comes from the element's model icon key, and the label comes from
            // GetDescribedName rather than the raw name.
            elementNode.ImageKey = element.Model.GetIconKey();

        }
        private void AddDiagramToTree(Diagram diagram, FastTreeNode parentNode)
        {
            var diagramNode = parentNode.AddNode(new FastTreeNode(diagram.Name) { Tag = diagram });
            // The key is the diagram's runtime type name, so each diagram subclass maps to its own
            // icon.
            diagramNode.ImageKey = diagram.GetType().Name; ;
            foreach (ModelElementBase element in diagram.ElementBases)
            {
                AddElementToTree(element, diagramNode);
            }

        }
        #endregion
        #region event handlers

        private void addProjectButton_Click(object sender, EventArgs e)
        {
            var fileOpenDialog = new OpenFileDialog();
            fileOpenDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
            fileOpenDialog.Filter = Localizer.Instance.Localize("<SimProject> (*.simp)|*.simp|<AllFiles> (*.*)|*.*");
            if (fileOpenDialog.ShowDialog(this) == DialogResult.OK)
            {
                // Loads the chosen file as a local path and blocks on .Result; a failed load
                // (null) leaves the tree unchanged.
                var refProject = (ProjectHelper.LoadAnyProjectAsync(new ElleRen.Core.GarreTixPath(ElleRen.Core.PathKind.Local, fileOpenDialog.FileName, true), true)).Result;
                if (refProject != null)
                {
                    refProject.IsTemporary = true;
                    // Filename is set to the chosen path after loading, so GetProjectReference can
                    // later build a relative path from it.
                    refProject.Filename = new ElleRen.Core.GarreTixPath(ElleRen.Core.PathKind.Local, fileOpenDialog.FileName, true);
                    this.newReferencedProjects.Add(refProject);
                    this.AddProjectToTree(refProject, pickerTree);
                    this.pickerTree.UpdateContent();
                    // The project is disposed after its nodes are built; the nodes still hold its
                    // folders, diagrams and elements in their tags.
                    refProject.Dispose();
                }
            }
        }
        private void okButton_Click(object sender, EventArgs e)
        {
            if (this.pickerTree.SelectedNode == null)
            {
                // With no selection, DialogResult None keeps the dialog open even though
                // okButton's DialogResult is OK.
                this.DialogResult = DialogResult.None;
            }
            else
            {
                var element = this.pickerTree.SelectedNode.Tag as ModelElementBase;
                // When the tag is not a ModelElementBase (project, folder or diagram node), the
                // dialog still closes with OK and SelectedElement stays unchanged.
                if (element != null)
                {
                    var reference = this.GetProjectReference(element);
                    this.selectedElement = new ReferencedProjectElement(reference, element.Uid, element.Name, element.TypeName, element);
                }
            }
        }

        /// <summary>
        /// Example: element E lives in project B and is external, coming from project C. If the
        /// current project has no link to C, B's own link to C is returned. Otherwise it falls
        /// through to the link to B, which is created when missing.
        /// </summary>
        private ProjectReferenceLink GetProjectReference(ModelElementBase element)
        {
            if (element.Model.IsExternalElement())
            {
                string projectReferenceUid = element.ExternalReferenceProjectId;
                if (!this.project.ProjectReferences.Any(x => x.Uid == projectReferenceUid))
                {
                    var reference = element.Project.ProjectReferences.FirstOrDefault(x => x.Uid == projectReferenceUid);
                    if (reference != null)
                    {
                        return reference;
                    }

                }
            }

            var projectReference = this.project.ProjectReferences.FirstOrDefault(x => x.Uid == element.Project.Uid);
            if (projectReference == null)
            {
                // The new link is returned only; it is not added to this.project.ProjectReferences
                // here.
                projectReference = new ProjectReferenceLink(element.Project.Uid, element.Project.Name, this.project.GetRelativePath(element.Project.Filename));
            }
            return projectReference;
        }
        private void collapseAllButton_Click(object sender, EventArgs e)
        {
            pickerTree.CollapseAll(false);
        }

        private void expandAllButton_Click(object sender, EventArgs e)
        {
            pickerTree.ExpandAll(false, false);
        }

        private void addServerProjectButton_Click(object sender, EventArgs e)
        {
            // Nothing happens unless the main application form is a MainForm.
            if (project.ApplicationProcessor.MainApplicationForm is MainForm)
            {
                var mainForm = project.ApplicationProcessor.MainApplicationForm as MainForm;
                // The client is checked and restored before the repository client is read for the
                // browser.
                mainForm.CheckAndRestoreClient();
                var client = ApplicationProfile.Default.ServerCommonDataRepository.Client;

                using (RepositoryBrowserForm dialog = new RepositoryBrowserForm(client, RepositoryBrowserMode.Project))
                {
                    dialog.Filter = Localizer.Instance.Localize("<AllFiles>|*|<ElleRenProject>|*.simp");
                    dialog.AllowOpenOffline = true;
                    dialog.AllowLockFile = true;
                    // Both an OK result and a selected project are required before loading.
                    if ((dialog.ShowDialog(mainForm) == DialogResult.OK) && (dialog.SelectedProject != null))
                    {
                        var refProject = (ProjectHelper.LoadAnyProjectAsync(dialog.SelectedPath, true)).Result;
                        if (refProject != null)
                        {
                            refProject.IsTemporary = true;
                            refProject.Filename = dialog.SelectedPath;
                            newReferencedProjects.Add(refProject);
                            this.AddProjectToTree(refProject, pickerTree);
                            this.pickerTree.UpdateContent();
                            // Disposed right after its nodes are built, as in the local-file
                            // handler.
                            refProject.Dispose();
                        }
                    }
                }
            }

        }
        #endregion




        #region window
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            okButton = new System.Windows.Forms.Button();
            cancelButton = new System.Windows.Forms.Button();
            pickerTree = new GarreTix.Controls.FastTree.FastTree();
            panel = new System.Windows.Forms.Panel();
            panel.SuspendLayout();
            SuspendLayout();
            // 
            // okButton
            // 
            okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            okButton.Location = new System.Drawing.Point(361, 466);
            okButton.Name = "okButton";
            okButton.Size = new System.Drawing.Size(75, 23);
            okButton.TabIndex = 9;
            okButton.Text = "%%Buttons.Ok";
            okButton.UseVisualStyleBackColor = true;
            okButton.Click += okButton_Click;
            // 
            // cancelButton
            // 
            cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            cancelButton.Location = new System.Drawing.Point(442, 466);
            cancelButton.Name = "cancelButton";
            cancelButton.Size = new System.Drawing.Size(75, 23);
            cancelButton.TabIndex = 8;
            cancelButton.Text = "%%Buttons.Cancel";
            cancelButton.UseVisualStyleBackColor = true;
            // 
            // pickerTree
            // 
            pickerTree.AllowDragNode = true;
            pickerTree.AllowDrop = true;
            pickerTree.AllowMultipleNodesSelection = true;
            pickerTree.AllowRename = false;
            pickerTree.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            pickerTree.BackColor = System.Drawing.SystemColors.Window;
            pickerTree.CheckAlsoNestedNodes = false;
            pickerTree.DefaultNodeIcon = null;
            pickerTree.ForeColor = System.Drawing.SystemColors.WindowText;
            pickerTree.ImageList = null;
            pickerTree.ItemHeight = 20;
            pickerTree.LevelOffset = 20;
            pickerTree.Location = new System.Drawing.Point(6, 6);
            pickerTree.Name = "pickerTree";
            pickerTree.SelectedNode = null;
            pickerTree.ShowCheckboxes = false;
            pickerTree.ShowHorizontalScrollbar = true;
            pickerTree.ShowSearchBox = true;
            pickerTree.Size = new System.Drawing.Size(511, 454);
            pickerTree.TabIndex = 12;
            // 
            // panel
            // 
            panel.AllowDrop = true;
            panel.Controls.Add(pickerTree);
            panel.Controls.Add(okButton);
            panel.Controls.Add(cancelButton);
            panel.Dock = System.Windows.Forms.DockStyle.Fill;
            panel.Location = new System.Drawing.Point(0, 0);
            panel.Name = "panel";
            panel.Padding = new System.Windows.Forms.Padding(6);
            panel.Size = new System.Drawing.Size(523, 495);
            panel.TabIndex = 13;
            panel.Text = "panel";
            // 
            // ExternalElementPickerForm
            // 
            AcceptButton = okButton;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            CancelButton = cancelButton;
            ClientSize = new System.Drawing.Size(523, 495);
            Controls.Add(panel);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "ExternalElementPickerForm";
            ShowIcon = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "ExternalElementPickerForm";
            panel.ResumeLayout(false);
            ResumeLayout(false);
        }
        #endregion
        /// <summary>
        /// Read after ShowDialog returns OK; it is null when no element node was chosen.
        /// </summary>
        public ReferencedProjectElement SelectedElement
        {
            get
            {
                return this.selectedElement;
            }
        }

    }
}
