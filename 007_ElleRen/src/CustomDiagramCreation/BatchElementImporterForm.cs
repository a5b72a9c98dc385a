/*
 * Shows a dialog that finds image files under a folder and its subfolders and lists them in a
 * checkable tree that mirrors the folder layout. The constructor must create the controls and the
 * folder icon before filling the tree, because the fill step adds nodes to the tree and gives
 * folder nodes that icon. File thumbnails are not loaded then but the first time a node is drawn.
 * After OK, SelectedFiles holds the full paths of the checked nodes that are existing files.
 */
using GarreTix.Common.Utils;
using GarreTix.Controls;
using GarreTix.Controls.Base;
using GarreTix.Controls.FastTree;
using ElleRen.Resources.Properties;
using ElleRen.Svg;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace ElleRen.CustomDiagramCreation
{
    using Resources = ElleRen.Resources.Properties.Resources;

    public class BatchElementImporterForm : DialogForm
    {
        public override string LocalizedFormName => "CustomDiagramImporterForm";
        private String path;
        /// <summary>
        /// One-pixel fallback given to a node whose thumbnail fails, so the node has an image and
        /// loading is not tried again on every redraw.
        /// </summary>
        Bitmap noImage = new Bitmap(1, 1);
        Image folderIcon;

        /// <summary>
        /// Stays empty until OK is clicked.
        /// </summary>
        List<String> selectedFiles = new List<String>();
        public List<String> SelectedFiles { get { return selectedFiles; } }

        private IContainer components = null;
        private Button cancelButton;
        private Button okButton;
        private FastTree fileTree;
        private Button selectAllButton;
        private Button selectNoneButton;
        private Button invertSelectionButton;

        public BatchElementImporterForm(string path)
        {
            InitializeComponent();
            InitializeScalingAndTheme();
            this.path = path;
            this.folderIcon = SvgIcon.FromBytes(Resources.Folder1).GetSmallIcon(this);
            ImportElements();
        }

        private void ImportElements()
        {
            // Searches every subfolder for these extensions.
            var files = GarreTix.Common.Utils.IOUtils.GetFiles(path, SearchOption.AllDirectories, new string[] { "*.png", "*.svg", "*.bmp", "*.jpg", "*.gif", "*.wmf", "*.emf", "*.jpeg", "*.heif", "*.webp" });
            var fileHierarchy = IOUtils.RestoreFileHierarchy(files, path);
            AddFilesToTree(fileHierarchy);
        }

        private void AddFilesToTree(Hierarchy<string> fileHierarchy)
        {
            // Clears the tree so nodes from an earlier fill are not kept.
            fileTree.Clear();
            foreach (var hierarchyItem in fileHierarchy.NestedItems)
            {
                FastTreeNode node;
                // Only folders get an image here, which lets the draw handler tell file nodes
                // apart by their missing image.
                if (Directory.Exists(hierarchyItem.Value))
                {
                    node = fileTree.AddNode(new FastTreeNode(Path.GetFileNameWithoutExtension(hierarchyItem.Value)) { Image = folderIcon });
                }
                else
                {
                    node = fileTree.AddNode(new FastTreeNode(Path.GetFileNameWithoutExtension(hierarchyItem.Value)));
                }
                // The full path in Tag is what thumbnail loading and the OK handler read; the
                // shown text is only the name without extension.
                node.Tag = hierarchyItem.Value;
                AddFilesToNode(node, hierarchyItem.NestedItems);
            }
            fileTree.UpdateContent();
        }

        /// <summary>
        /// Returns null on any failure instead of throwing.
        /// </summary>
        private AnyImage LoadImage(string fileName)
        {
            try
            {
                // This extension check is case-sensitive, so any other casing goes through
                // Image.FromFile.
                if (fileName.EndsWith(".svg"))
                {
                    return new AnyImage(new SvgIcon(RenneTo.Svg.SvgFile.Load(fileName)));
                }
                else
                {
                    // Keeps a clone and disposes the original that Image.FromFile loaded, so that
                    // loaded image is not held for the life of the node.
                    var img = System.Drawing.Image.FromFile(fileName);
                    var clone = (Image)img.Clone();
                    img.Dispose();
                    return new AnyImage(clone);
                }
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Recurses through nested items at any depth, giving each node the same path Tag and the
        /// same folder icon as the top level.
        /// </summary>
        private void AddFilesToNode(FastTreeNode parentNode, List<Hierarchy<string>> nestedFiles)
        {
            foreach (var hierarchyItem in nestedFiles)
            {
                var node = parentNode.AddNode(new FastTreeNode(Path.GetFileNameWithoutExtension(hierarchyItem.Value)));
                node.Tag = hierarchyItem.Value;
                if (Directory.Exists(hierarchyItem.Value))
                {
                    node.Image = folderIcon;
                }
                AddFilesToNode(node, hierarchyItem.NestedItems);
            }
        }

        private void OkButton_Click(object sender, EventArgs e)
        {
            // Folder nodes are dropped because their paths fail File.Exists. The button's
            // DialogResult closes the dialog after this runs.
            this.selectedFiles = fileTree.GetCheckedNodes().Select(x => x.Tag).OfType<String>().Where(x => File.Exists(x)).ToList();
        }

        private void FileTree_CustomDrawNode(object sender, CustomDrawNodeEventArgs e)
        {
            // Only nodes with no image yet are loaded. When LoadImage returns null, the call on it
            // throws and the catch assigns noImage.
            if (e.Node.Tag != null && e.Node.Image == null)
            {
                try
                {
                    e.Node.Image = LoadImage(((String)e.Node.Tag)).GetBitmap(new Size(32, 32), this.DeviceDpi);
                }
                catch
                {
                    e.Node.Image = noImage;
                }
            }
        }

        private void SelectAllButton_Click(object sender, EventArgs e)
        {
            fileTree.CheckAll();
        }

        private void SelectNoneButton_Click(object sender, EventArgs e)
        {
            fileTree.UncheckAll();
        }

        private void InvertSelectionButton_Click(object sender, EventArgs e)
        {
            fileTree.InvertChecked();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
                noImage?.Dispose();
                noImage = null;
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            cancelButton = new Button();
            okButton = new Button();
            fileTree = new FastTree();
            selectAllButton = new Button();
            selectNoneButton = new Button();
            invertSelectionButton = new Button();
            SuspendLayout();
            // 
            // cancelButton
            // 
            cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            cancelButton.DialogResult = DialogResult.Cancel;
            cancelButton.Location = new Point(713, 415);
            cancelButton.Name = "cancelButton";
            cancelButton.Size = new Size(75, 23);
            cancelButton.TabIndex = 4;
            cancelButton.Text = "%%Buttons.Cancel";
            cancelButton.UseVisualStyleBackColor = true;
            // 
            // okButton
            // 
            okButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            okButton.DialogResult = DialogResult.OK;
            okButton.Location = new Point(632, 415);
            okButton.Name = "okButton";
            okButton.Size = new Size(75, 23);
            okButton.TabIndex = 3;
            okButton.Text = "%%Buttons.Ok";
            okButton.UseVisualStyleBackColor = true;
            okButton.Click += OkButton_Click;
            // 
            // fileTree
            // 
            fileTree.AllowDragNode = true;
            fileTree.AllowDrop = true;
            fileTree.AllowMultipleNodesSelection = true;
            fileTree.AllowRename = false;
            fileTree.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            fileTree.BackColor = SystemColors.Window;
            fileTree.CheckAlsoNestedNodes = true;
            fileTree.DefaultNodeIcon = null;
            fileTree.ForeColor = SystemColors.WindowText;
            fileTree.ImageList = null;
            fileTree.ItemHeight = 20;
            fileTree.LevelOffset = 20;
            fileTree.Location = new Point(12, 12);
            fileTree.Name = "fileTree";
            fileTree.SelectedNode = null;
            fileTree.ShowCheckboxes = true;
            fileTree.ShowHorizontalScrollbar = true;
            fileTree.ShowSearchBox = true;
            fileTree.Size = new Size(776, 397);
            fileTree.TabIndex = 5;
            fileTree.CustomDrawNode += FileTree_CustomDrawNode;
            // 
            // selectAllButton
            // 
            selectAllButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            selectAllButton.Location = new Point(12, 415);
            selectAllButton.Name = "selectAllButton";
            selectAllButton.Size = new Size(75, 23);
            selectAllButton.TabIndex = 6;
            selectAllButton.Text = "%%Buttons.SelectAll";
            selectAllButton.UseVisualStyleBackColor = true;
            selectAllButton.Click += SelectAllButton_Click;
            // 
            // selectNoneButton
            // 
            selectNoneButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            selectNoneButton.Location = new Point(93, 415);
            selectNoneButton.Name = "selectNoneButton";
            selectNoneButton.Size = new Size(75, 23);
            selectNoneButton.TabIndex = 7;
            selectNoneButton.Text = "%%Buttons.SelectNone";
            selectNoneButton.UseVisualStyleBackColor = true;
            selectNoneButton.Click += SelectNoneButton_Click;
            // 
            // invertSelectionButton
            // 
            invertSelectionButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            invertSelectionButton.Location = new Point(174, 415);
            invertSelectionButton.Name = "invertSelectionButton";
            invertSelectionButton.Size = new Size(75, 23);
            invertSelectionButton.TabIndex = 8;
            invertSelectionButton.Text = "%%Buttons.SelectInvert";
            invertSelectionButton.UseVisualStyleBackColor = true;
            invertSelectionButton.Click += InvertSelectionButton_Click;
            // 
            // BatchElementImporterForm
            // 
            AcceptButton = okButton;
            AutoScaleMode = AutoScaleMode.None;
            CancelButton = cancelButton;
            ClientSize = new Size(800, 450);
            Controls.Add(invertSelectionButton);
            Controls.Add(selectNoneButton);
            Controls.Add(selectAllButton);
            Controls.Add(fileTree);
            Controls.Add(cancelButton);
            Controls.Add(okButton);
            Name = "BatchElementImporterForm";
            ShowIcon = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "CustomDiagramImporterForm";
            ResumeLayout(false);
        }
    }
}
