/*
 * Shows the project's folders as a tree and lets the user confirm one of them. OnLoad rebuilds the
 * tree from project.Folders each time the form loads, recursing through nested folders, and each
 * node carries its folder as Tag. The selected node's Tag drives everything else: the OK button is
 * enabled only while it is a Folder, a double-click on a folder node closes the dialog with OK,
 * and Folder reads that same Tag.
 */
using System;
using System.Windows.Forms;
using GarreTix.Controls.Base;
using GarreTix.Controls.FastTree;
using ElleRen.Core.Projecting;

namespace ElleRen.Dialogs.Pickers
{
    /// <summary>
    /// Picks one folder (model or package) of the project from a tree of its folders; Folder holds
    /// the choice after OK.
    /// </summary>
    public class FolderPickerForm : DialogForm
    {
        private readonly Project project;
        private readonly FastTree foldersTree = new FastTree { Dock = DockStyle.Fill };
        /// <summary>
        /// OK starts disabled and is enabled by the AfterSelect handler once a folder node is
        /// selected.
        /// </summary>
        private readonly Button okButton = new Button { Name = "okButton", Text = "%%Buttons.OK", DialogResult = DialogResult.OK, Enabled = false };
        private readonly Button cancelButton = new Button { Name = "cancelButton", Text = "%%Buttons.Cancel", DialogResult = DialogResult.Cancel };

        public FolderPickerForm(Project project)
        {
            this.project = project;
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, AutoSize = true };
            // With RightToLeft flow, the first control added sits at the right edge, so Cancel is
            // rightmost and OK is to its left.
            buttons.Controls.Add(cancelButton);
            buttons.Controls.Add(okButton);
            // The Fill tree is added before the Bottom button panel, so the panel takes its strip
            // first and the tree fills the rest.
            Controls.Add(foldersTree);
            Controls.Add(buttons);
            AcceptButton = okButton;
            CancelButton = cancelButton;
            ClientSize = new System.Drawing.Size(360, 420);
            // When nothing is selected, the null-conditional gives null, which is not a Folder, so
            // OK is disabled.
            foldersTree.AfterSelect += (s, e) => okButton.Enabled = foldersTree.SelectedNode?.Tag is Folder;
            foldersTree.NodeDoubleClick += (s, e) =>
            {
                // Double-clicks on nodes that do not carry a Folder are ignored; setting
                // DialogResult closes the modal dialog.
                if (e.Node?.Tag is Folder)
                    DialogResult = DialogResult.OK;
            };
            InitializeScalingAndTheme();
            SetMinimumSize(200, 200);
        }

        public override string LocalizedFormName => "FolderPicker";

        /// <summary>The folder chosen, or null.</summary>
        public Folder Folder => foldersTree.SelectedNode?.Tag as Folder;

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            foldersTree.ImageList = ElleRen.Core.Icons.ProjectTreeIcons.ImageList;
            // The tree is cleared first so that a second load does not add the folders twice.
            foldersTree.Clear();
            foreach (var folder in project.Folders)
                foldersTree.AddNode(CreateNode(folder));
            foldersTree.RefreshTree(true);
        }

        /// <summary>
        /// Builds the subtree depth-first, and ImageKey is the folder's runtime class name, so the
        /// image list needs a key for each folder class.
        /// </summary>
        private static FastTreeNode CreateNode(Folder folder)
        {
            var node = new FastTreeNode(folder.Name, folder) { ImageKey = folder.GetType().Name };
            foreach (var nested in folder.NestedFolders)
                node.AddNode(CreateNode(nested));
            return node;
        }
    }
}
