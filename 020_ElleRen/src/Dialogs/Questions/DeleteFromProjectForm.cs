/*
 * Shows a Yes/No dialog that lists, in a tree, the items about to be deleted from a project. Each
 * constructor builds the controls and then passes the items to the BindItems overload for their
 * type. Concrete diagram elements are reduced to their model elements. Each model element gets a
 * node with one child for each reference the project reports for it, and diagrams, folders and
 * nested diagrams become nodes without children. The collection overloads set the tree's image
 * list before adding nodes and call UpdateContent once at the end. The single-element overload
 * does neither of these and relies on its caller.
 */
using System.Windows.Forms;
using ElleRen.Lists;
using GarreTix.Controls.FastTree;
using ElleRen.Core.Projecting;
using System.Collections.Generic;
using System.Linq;
using GarreTix.Controls.Base;
using ElleRen.ProjectTreeCreation;

namespace ElleRen.Dialogs.Questions
{
    public class DeleteFromProjectForm : DialogForm
    {
        /// <summary>
        /// InitializeComponent has to run before BindItems because it creates deletingItemsTree,
        /// which BindItems fills.
        /// </summary>
        public DeleteFromProjectForm(Project project, IEnumerable<IConcreteDiagramElement> elements)
        {
            InitializeComponent();

            BindItems(project, elements);
        }

        public DeleteFromProjectForm(Project project, IEnumerable<IModelElement> elements)
        {
            InitializeComponent();

            BindItems(project, elements);
        }

        public DeleteFromProjectForm(Project project, IEnumerable<IProjectItem> elements)
        {
            InitializeComponent();

            BindItems(project, elements);
        }

        /// <summary>
        /// The type checks run in order, so an item that is an IModelElement takes the first branch
        /// even if it also matches a later one. An item that matches no branch is skipped silently.
        /// </summary>
        private void BindItems(Project project, IEnumerable<IProjectItem> elements)
        {
            deletingItemsTree.ImageList = ProjectTreeIcons.ImageList;
            
            
            foreach(var item in elements)
            {
                if(item is IModelElement)
                    BindItems(project, (IModelElement) item);
                else if (item is IConcreteDiagramElement)
                    BindItems(project, ((IConcreteDiagramElement)item).ModelElement);
                else if(item is Diagram)
                {
                    var diagram = (Diagram)item;

                    var node = new FastTreeNode(diagram.Name);
                    // The icon is chosen from the image list by the item's runtime class name.
                    node.ImageKey = diagram.GetType().Name;

                    deletingItemsTree.AddNode(node);
                }
                else if (item is Folder)
                {
                    FastTreeNode node = new FastTreeNode(((Folder)item).Name);
                    // Folders use the fixed key "model" rather than their class name.
                    node.ImageKey = "model";
                    deletingItemsTree.AddNode(node);
                }
                else if (item is NestedDiagram)
                {
                    var nestedDiagram = ((NestedDiagram)item);

                    // For example, a nested diagram "Flow" whose parent item is "Main" is shown as
                    // "Flow (Main)".
                    var node = new FastTreeNode(nestedDiagram.Name + " (" + nestedDiagram.ParentItem.Name + ")");
                    node.ImageKey = nestedDiagram.GetType().Name;

                    deletingItemsTree.AddNode(node);
                }

            }
            // The tree is refreshed once, after every node has been added.
            deletingItemsTree.UpdateContent();
        }

        private void BindItems(Project project, IEnumerable<IConcreteDiagramElement> elements)
        {
            deletingItemsTree.ImageList = ProjectTreeIcons.ImageList;
            
            foreach(IConcreteDiagramElement element in elements)
            {
                BindItems(project, element.ModelElement);
            }
            deletingItemsTree.UpdateContent();
        }

        /// <summary>
        /// A null element, such as a concrete element with no model element, adds nothing. This
        /// overload neither sets the image list nor refreshes the tree; its callers do both.
        /// </summary>
        private void BindItems(Project project, IModelElement element)
        {
            if(element == null)
                return;
			
            var refs = project.GetAllReferencesOf(element);

            var node = new FastTreeNode(element.Name);
            node.ImageKey = element.GetType().Name;
            deletingItemsTree.AddNode(node);
            // Grouping by Key only orders the children group by group. Every reference still adds
            // exactly one child, labelled with its diagram's name in parentheses.
            foreach (var items in refs.GroupBy(x => x.Key))
            {
                foreach (var item in items.ToList())
                {
                    var diagram = item.Value;
                    node.AddNode(new FastTreeNode("(" + diagram.Name + ")") {ImageKey = diagram.GetType().Name});
                }
            }
        }

        private void BindItems(Project project, IEnumerable<IModelElement> elements)
        {
            deletingItemsTree.ImageList = ProjectTreeIcons.ImageList;

            foreach(IModelElement element in elements)
            {
                BindItems(project, element);
            }
            deletingItemsTree.UpdateContent();
        }

        /// <summary>
        /// Gets the name of the localized form.
        /// </summary>
        /// <value>The name of the localized form.</value>
        public override string LocalizedFormName
        {
            // This key is used to look up the form's localized texts.
            get { return "DeleteFromProject"; }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if(disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Hosting Code

        private System.ComponentModel.IContainer components;
        private Button yesButton;
        private Button noButton;
        private Label deleteQuestionLabel;
        private FastTree deletingItemsTree;
    
        private void InitializeComponent()
        {
            yesButton = new Button();
            noButton = new Button();
            deleteQuestionLabel = new Label();
            deletingItemsTree = new FastTree();
            SuspendLayout();
            // 
            // yesButton
            // 
            yesButton.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            yesButton.DialogResult = DialogResult.Yes;
            yesButton.Location = new System.Drawing.Point(301, 193);
            yesButton.Name = "yesButton";
            yesButton.Size = new System.Drawing.Size(75, 23);
            yesButton.TabIndex = 1;
            yesButton.Text = "%%Buttons.Yes";
            yesButton.UseVisualStyleBackColor = true;
            // 
            // noButton
            // 
            noButton.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            noButton.DialogResult = DialogResult.No;
            noButton.Location = new System.Drawing.Point(382, 193);
            noButton.Name = "noButton";
            noButton.Size = new System.Drawing.Size(75, 23);
            noButton.TabIndex = 2;
            noButton.Text = "%%Buttons.No";
            noButton.UseVisualStyleBackColor = true;
            // 
            // deleteQuestionLabel
            // 
            deleteQuestionLabel.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            deleteQuestionLabel.Location = new System.Drawing.Point(12, 9);
            deleteQuestionLabel.Name = "deleteQuestionLabel";
            deleteQuestionLabel.Size = new System.Drawing.Size(445, 57);
            deleteQuestionLabel.TabIndex = 9;
            deleteQuestionLabel.Text = "##DeleteQuestion";
            // 
            // deletingItemsTree
            // 
            deletingItemsTree.AllowDragNode = true;
            deletingItemsTree.AllowDrop = true;
            deletingItemsTree.AllowRename = false;
            deletingItemsTree.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) 
                        | AnchorStyles.Left) 
                        | AnchorStyles.Right)));
            deletingItemsTree.BackColor = System.Drawing.SystemColors.Window;
            deletingItemsTree.DefaultNodeIcon = null;
            deletingItemsTree.ForeColor = System.Drawing.SystemColors.WindowText;
            deletingItemsTree.ImageList = null;
            deletingItemsTree.ItemHeight = 20;
            deletingItemsTree.LevelOffset = 20;
            deletingItemsTree.Location = new System.Drawing.Point(12, 69);
            deletingItemsTree.Name = "deletingItemsTree";
            deletingItemsTree.SelectedNode = null;
            deletingItemsTree.ShowCheckboxes = false;
            deletingItemsTree.Size = new System.Drawing.Size(445, 118);
            deletingItemsTree.TabIndex = 10;
            // 
            // DeleteFromProjectForm
            // 
            AcceptButton = yesButton;
            AutoScaleMode = AutoScaleMode.None;
            CancelButton = noButton;
            ClientSize = new System.Drawing.Size(469, 228);
            Controls.Add(deleteQuestionLabel);
            Controls.Add(yesButton);
            Controls.Add(noButton);
            Controls.Add(deletingItemsTree);
            Location = new System.Drawing.Point(0, 0);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "DeleteFromProjectForm";
            ShowIcon = false;
            SizeGripStyle = SizeGripStyle.Show;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "DeleteFromProjectForm";
            ResumeLayout(false);
        }
        #endregion


    }
}
