/*
 * Dialog that lets the user pick one UML classifier from a project shown as a tree. On load,
 * BindData builds a project node holding an "(All)" node with every classifier from the project,
 * sorted by name. It then adds one branch per folder, built recursively by BindFolderClassifiers
 * from nested folders, the folder's own elements and one child node per diagram.
 * AddRepositoryElements adds classifier nodes, and for CRC cards the class they refer to, keeping
 * the model object in each node's Tag. Selecting a node toggles the OK button, and OK copies the
 * Tag into SelectedClassifier.
 */
using ElleRen.Core.DiagramItems;
using ElleRen.Core.DiagramItems.Crc;
using ElleRen.Core.DiagramItems.Uml.Interfaces;
using ElleRen.Core.Icons;
using ElleRen.Core.Projecting;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using GarreTix.Common.Lists;
using GarreTix.Controls.Base;
using GarreTix.Controls.FastTree;

namespace ElleRen.Dialogs.Types
{
    public class ClassifierChoiceForm : DialogForm
    {
        private Project project;
        /// <summary>
        /// Set only when OK is pressed on a node whose Tag is an IUmlClassifier; stays null after
        /// Cancel.
        /// </summary>
        private IUmlClassifier selectedClassifier;

        private Button cancelButton;
        private Button okButton;
        private FastTree classifierTree;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Project Project
        {
            get { return project; }
            set { project = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IUmlClassifier SelectedClassifier
        {
            get { return selectedClassifier; }
            private set { selectedClassifier = value; }
        }

        private IContainer components = null;

        public ClassifierChoiceForm(Project project)
        {
            InitializeComponent();
            InitializeScalingAndTheme();
            SetMinimumSize(195, 174);
            // Only read in BindData at load, so Project can still be replaced before the form is
            // shown.
            this.project = project;

            // Set after InitializeComponent, which assigns null to the tree's image list. Node
            // ImageKey values such as "project", "model" or a runtime type name pick icons from
            // this list.
            classifierTree.ImageList = (IImageList)ProjectTreeIcons.ImageList;
        }

        private void ClassifierChoiceForm_Load(object sender, EventArgs e)
        {
            BindData();
        }

        void BindData()
        {
            // Without a project the tree stays empty and OK stays disabled.
            if (project == null)
                return;

            FastTreeNode projectNode = classifierTree.AddNode(new FastTreeNode(project.Name + " (Project)"));
            projectNode.ImageKey = "project";
            FastTreeNode rootNode = projectNode.AddNode(new FastTreeNode("(All)"));

            // Sorting casts every element to INamedItem to read its name. Only IClassifier
            // elements get nodes, each tagged with the element so the OK handler can return it.
            foreach (IModelElement element in project.GetElements(true, true, true, null).OrderBy(x => ((INamedItem)x).Name))
            {
                if (element is IClassifier)
                {
                    FastTreeNode node = rootNode.AddNode(new FastTreeNode(((INamedItem)element).Name));
                    node.ImageKey = element.GetType().Name;
                    node.Tag = element;
                }
            }

            foreach (Folder folder in project.Folders)
            {
                BindFolderClassifiers(folder, projectNode);
            }

            classifierTree.RefreshTree(true);
            classifierTree.Expand(1, false);
        }

        void BindFolderClassifiers(Folder folder, FastTreeNode parentNode)
        {
            FastTreeNode folderNode = parentNode.AddNode(new FastTreeNode(folder.Name));
            folderNode.ImageKey = "model";

            foreach (Folder childFolder in folder.NestedFolders)
            {
                BindFolderClassifiers(childFolder, folderNode);
            }

            // The folder's own elements are added after the nested folder nodes, so subfolders
            // come first under each folder node.
            AddRepositoryElements(folderNode, folder);

            foreach (Diagram diagram in folder.Diagrams)
            {
                FastTreeNode diagramNode = folderNode.AddNode(new FastTreeNode(diagram.Name));
                diagramNode.ImageKey = diagram.GetType().Name;

                AddRepositoryElements(diagramNode, diagram);
            }
        }

        void AddRepositoryElements(FastTreeNode parentNode, IElementRepository repository)
        {
            ICollection<IModelElement> elements = repository.Elements;

            foreach (ModelElement element in elements)
            {
                if (element is IClassifier)
                {
                    FastTreeNode node = parentNode.AddNode(new FastTreeNode(element.Name));
                    node.Tag = element;
                    node.ImageKey = element.GetType().Name;
                }
                else if (element is CrcCard)
                {
                    CrcCard card = (CrcCard)element;

                    // A card without a class adds nothing. Otherwise the node shows and returns
                    // the linked class, not the card.
                    if (card.ForClass != null)
                    {
                        FastTreeNode node = parentNode.AddNode(new FastTreeNode(((INamedItem)card.ForClass).Name));
                        node.Tag = card.ForClass;
                        node.ImageKey = card.ForClass.GetType().Name;
                    }
                }
            }
        }

        void okButton_Click(object sender, EventArgs e)
        {
            // OK can be enabled for any IClassifier tag, but only an IUmlClassifier is accepted.
            // For anything else the close is cancelled and OK is disabled until the selection
            // changes.
            if (classifierTree.SelectedNode == null || !(classifierTree.SelectedNode.Tag is IUmlClassifier))
            {
                DialogResult = DialogResult.None;
                okButton.Enabled = false;
            }
            else
            {
                selectedClassifier = classifierTree.SelectedNode.Tag as IUmlClassifier;
            }
        }

        public override string LocalizedFormName => "ClassifierForm";

        private void classifierTreeView_AfterSelect(object sender, TreeViewEventArgs e)
        {

        }

        private void classifierTree_AfterSelect(object sender, NodeEventArgs e)
        {
            // Group nodes such as the project, "(All)", folders and diagrams have no Tag, so
            // selecting them disables OK.
            if (classifierTree.SelectedNode == null || !(classifierTree.SelectedNode.Tag is IClassifier))
            {
                okButton.Enabled = false;
            }
            else
            {
                okButton.Enabled = true;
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

        private void InitializeComponent()
        {
            okButton = new Button();
            cancelButton = new Button();
            classifierTree = new FastTree();
            SuspendLayout();
            okButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            okButton.DialogResult = DialogResult.OK;
            okButton.Enabled = false;
            okButton.Location = new System.Drawing.Point(217, 262);
            okButton.Name = "okButton";
            okButton.Size = new System.Drawing.Size(75, 23);
            okButton.TabIndex = 2;
            okButton.Text = "%%Buttons.OK";
            okButton.UseVisualStyleBackColor = true;
            okButton.Click += new EventHandler(okButton_Click);
            cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            cancelButton.DialogResult = DialogResult.Cancel;
            cancelButton.Location = new System.Drawing.Point(298, 262);
            cancelButton.Name = "cancelButton";
            cancelButton.Size = new System.Drawing.Size(75, 23);
            cancelButton.TabIndex = 3;
            cancelButton.Text = "%%Buttons.Cancel";
            cancelButton.UseVisualStyleBackColor = true;
            classifierTree.AllowDragNode = true;
            classifierTree.AllowDrop = true;
            classifierTree.AllowRename = false;
            classifierTree.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            classifierTree.BackColor = System.Drawing.SystemColors.Window;
            classifierTree.DefaultNodeIcon = null;
            classifierTree.ForeColor = System.Drawing.SystemColors.WindowText;
            classifierTree.ImageList = null;
            classifierTree.ItemHeight = 20;
            classifierTree.LevelOffset = 20;
            classifierTree.Location = new System.Drawing.Point(12, 12);
            classifierTree.Name = "classifierTree";
            classifierTree.SelectedNode = null;
            classifierTree.ShowCheckboxes = false;
            classifierTree.ShowSearchBox = true;
            classifierTree.Size = new System.Drawing.Size(361, 244);
            classifierTree.TabIndex = 7;
            classifierTree.AfterSelect += new FastTree.NodeEventHandler(classifierTree_AfterSelect);
            AcceptButton = okButton;
            AutoScaleMode = AutoScaleMode.None;
            CancelButton = cancelButton;
            ClientSize = new System.Drawing.Size(385, 297);
            Controls.Add(cancelButton);
            Controls.Add(okButton);
            Controls.Add(classifierTree);
            Location = new System.Drawing.Point(0, 0);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "ClassifierChoiceForm";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Classifiers";
            Load += new EventHandler(ClassifierChoiceForm_Load);
            ResumeLayout(false);
        }
    }
}
