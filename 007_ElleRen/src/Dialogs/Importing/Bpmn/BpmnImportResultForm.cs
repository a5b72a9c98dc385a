/*
 * Shows a tree of the folders, diagrams and model elements produced by a BPMN import and, on OK,
 * adds the top-level folders to the project. The constructor builds the controls, stores the
 * project and folder list, then fills the tree recursively from each folder, with every node's Tag
 * keeping the object it names. Clicking OK wraps one AddFolderCommand per top-level folder into a
 * single CombinedCommand that the project executes. If the development-tools feature is
 * unavailable when the form activates, the form disables itself and closes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using GarreTix.Common.Commands;
using GarreTix.Common.Utils;
using GarreTix.Controls.Base;
using GarreTix.Localization;
using ElleRen.Core;
using ElleRen.Core.Commands;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.Projecting;

namespace ElleRen.Dialogs.Importing.Bpmn
{
    public class BpmnImportResultForm : DialogForm
	{
		private Project project;
		private List<Folder> folders;
		private Button okButton;
		private Button cancelButton;
		private TreeView importedTreeView;
		private IContainer components = null;

		public BpmnImportResultForm(Project project, List<Folder> models)
		{
			// InitializeComponent must run first, because BindData adds nodes to importedTreeView,
			// which only exists once that method has created it.
			InitializeComponent();
			this.project=project;
			folders = models;
			BindData();
		}

		protected override void OnActivated(EventArgs e)
		{
			base.OnActivated(e);
			if (!ApplicationInfo.IsAvailableFeature(ApplicationFeature.DevelopmentTools))
			{
				this.Enabled = false;
				// Closing is posted through BeginInvoke rather than done inside the activation
				// handler, so it runs after the current activation has been handled; disabling
				// first blocks input until then.
				this.BeginInvoke(new MethodInvoker(CloseIt));
			}
		}
		private void CloseIt()
		{
			this.Close();
		}
		private void BindData()
		{
			// A single root node holds all imported folders, so an empty list still shows this one
			// node.
			TreeNode parent = importedTreeView.Nodes.Add("(Imported Items)");
			foreach (Folder folder in folders)
			{
				InsertFolder(parent, folder);
			}
			importedTreeView.ExpandAll();
		}

		private void InsertFolder(TreeNode parent, Folder folder)
		{
			TreeNode node = new TreeNode();
			node.Text = folder.Name;
			node.Tag = folder;
			parent.Nodes.Add(node);
			// Children appear in a fixed order: nested folders first, then diagrams, then
			// elements, each in the folder's own order.
			foreach (Folder nested in folder.NestedFolders)
			{
				InsertFolder(node, nested);
			}
			foreach (Diagram p in folder.Diagrams)
			{
				InsertDiagram(node, p);
			}
			foreach (IModelElement o in folder.Elements)
			{
				InsertElement(node, o);
			}
		}
		private void InsertDiagram(TreeNode parent, Diagram diagram)
		{
			TreeNode node = new TreeNode();
			node.Text = diagram.Name;
			node.Tag = diagram;
			parent.Nodes.Add(node);
		}
		private void InsertElement(TreeNode parent, IModelElement element)
		{
			TreeNode node = new TreeNode();
			node.Text = element.Name;
			node.Tag = element;
			parent.Nodes.Add(node);
		}
		private void createDiagramsCheckBox_CheckedChanged(object sender, EventArgs e)
		{
		}
		private void okButton_Click(object sender, EventArgs e)
		{
			InsertImportedItemsToProject();
		}
		private void InsertImportedItemsToProject()
		{
			List<Command> commands = new List<Command>();
			foreach(Folder folder in this.folders)
			{
				// Only the folders passed to the constructor get a command; nested folders,
				// diagrams and elements go in as part of them.
				commands.Add(new AddFolderCommand(this.project,folder));
			}
            // The commands are combined so the whole import reaches project.Execute as one command
            // named BpmnImport.
            project.Execute(new CombinedCommand("BpmnImport", commands));			
		}

        /// <summary>
        /// Add owned items to the diagram by iterating the foreach loops 
        /// </summary>
        /// <param name="diagram">A Diagram to add elements</param>
        /// <param name="container">it acts as container that can accept other diagram element e.g  lane</param>
        /// <param name="item">Model element</param>
		private void AddOwnedItems(Diagram diagram, IConcreteDiagramElement container, IModelElement item)
		{
			// We got to deal with any ownedItems
			foreach (IModelElement ownedElement in item.OwnedItems)
			{
				// Relations are skipped entirely: they are neither linked onto the diagram nor
				// searched for owned items.
				if (!(ownedElement is IAbstractRelation))
				{
					IConcreteDiagramElement dOwnedElement = diagram.AddLinkToElement(ownedElement, project.ApplicationProcessor.Canvas.CommonToolSettings);
					container.AddNestedElement(dOwnedElement, false);
					if (ownedElement.OwnedItems.Count > 0)
					{
						AddOwnedItems(diagram, dOwnedElement, ownedElement);
					}
				}
			}
		}
		public override string LocalizedFormName
		{
			get
			{
				return "BpmnImportResultForm";
			}
		}

		private void importedTreeView_AfterCheck(object sender, TreeViewEventArgs e)
		{
			TreeViewUtils.SetNestedCheckBoxes(e.Node, e.Node.Checked);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.okButton = new Button();
			this.cancelButton = new Button();
			this.importedTreeView = new TreeView();
			this.SuspendLayout();
			// 
			// okButton
			// 
			this.okButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.okButton.DialogResult = DialogResult.OK;
			this.okButton.Location = new Point(339, 391);
			this.okButton.Name = "okButton";
			this.okButton.Size = new Size(75, 23);
			this.okButton.TabIndex = 0;
			this.okButton.Text = "%%Buttons.OK";
			this.okButton.UseVisualStyleBackColor = true;
			this.okButton.Click += new EventHandler(this.okButton_Click);
			// 
			// cancelButton
			// 
			this.cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.cancelButton.DialogResult = DialogResult.Cancel;
			this.cancelButton.Location = new Point(420, 391);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new Size(75, 23);
			this.cancelButton.TabIndex = 1;
			this.cancelButton.Text = "%%Buttons.Cancel";
			this.cancelButton.UseVisualStyleBackColor = true;
			// 
			// importedTreeView
			// 
			this.importedTreeView.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.importedTreeView.Location = new Point(12, 12);
			this.importedTreeView.Name = "importedTreeView";
			this.importedTreeView.Size = new Size(483, 373);
			this.importedTreeView.TabIndex = 2;
			this.importedTreeView.AfterCheck += new TreeViewEventHandler(this.importedTreeView_AfterCheck);
			// 
			// BpmnImportResultForm
			// 
			this.AcceptButton = this.okButton;
			this.AutoScaleMode = AutoScaleMode.None;
			this.CancelButton = this.cancelButton;
			this.ClientSize = new Size(507, 426);
			this.Controls.Add(this.importedTreeView);
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.okButton);
			this.Location = new Point(0, 0);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "BpmnImportResultForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Import Result";
			this.ResumeLayout(false);
		}
	}
}
