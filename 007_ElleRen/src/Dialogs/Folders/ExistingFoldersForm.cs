using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GarreTix.Common.Lists;
using GarreTix.Controls;
using GarreTix.Controls.FastTree;
using ElleRen.Core.Projecting;
using GarreTix.Controls.Base;
using ElleRen.ProjectTreeCreation.Strategies;

namespace ElleRen.Dialogs.Folders
{
	/// <summary>
	/// Dialog allowing to select an existing folder.
	/// </summary>
	public class ExistingFoldersForm : DialogForm
	{
		/// <summary>
		/// Stores the folder selected by the user.
		/// </summary>
		Folder selectedFolder;
		
		/// <summary>
		/// Gets or sets the folder selected by the user.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Folder SelectedFolder
		{
			// Holds the last folder picked; OK stays disabled until one is, so after an OK result
			// this is never null.
			get { return selectedFolder; }
			set { selectedFolder = value; }
		}

		/// <summary>
		/// Stores the project associated with this form instance.
		/// </summary>
		Project project;

		/// <summary>
		/// Gets or sets the project associated with this form instance.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Project Project
		{
			get { return project; }
			set { project = value; }
		}

		private Button cancelButton;
		private Button okButton;
		private FastTree foldersTree;
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Creates a new instance of the form.
		/// </summary>
		/// <param name="project">Project with which we're working.</param>
		public ExistingFoldersForm(Project project)
		{
			InitializeComponent();
			// The project is stored after InitializeComponent, and the tree is bound only in
			// OnLoad.
			this.project = project;
		}

		/// <summary>
		/// Called after form has been loaded.
		/// </summary>
		/// <param name="e">Event arguments.</param>
		protected override void OnLoad(EventArgs e)
		{
			// The base load runs first; the tree is filled only once the form loads, not in the
			// constructor, so a Project set through the property after construction is still used.
			base.OnLoad(e);

			// Initializes the data in folders tree.
			BindData();
		}

		/// <summary>
		/// Initializes the data in folders tree.
		/// </summary>
		private void BindData()
		{
			// Create a hierarchical tree strategy.
			HierarchicalProjectTreeStrategy strategy = new HierarchicalProjectTreeStrategy(foldersTree);
			// Every item kind but folders is switched off, so the tree shows only the project and
			// its folders and any selectable node is either the project root or a folder.
			strategy.IncludingComments = false;
			strategy.IncludingFields = false;
			strategy.IncludingEntities = false;
			strategy.IncludingRelations = false;
			strategy.IncludingDiagrams = false;

			// Fill the tree with the project and its folders.
			strategy.FillTreeView(project);

			// Expand all nodes.
			foldersTree.ExpandAll(true, false);
		}

		/// <summary>
		/// Called after a node has been selected in the tree.
		/// </summary>
		/// <param name="sender">Node that has been selected.</param>
		/// <param name="e">Event arguments.</param>
		private void foldersTree_AfterSelect(object sender, NodeEventArgs e)
		{
			// If this is an identifiable item:
			if (foldersTree.SelectedNode.Tag is IIdentifiableProjectItem)
			{
				// The tag is cast once here; only a Folder enables OK, so any other project item
				// leaves the previous folder stored but OK disabled.
				IIdentifiableProjectItem item = (IIdentifiableProjectItem)foldersTree.SelectedNode.Tag;

				// If it's a folder:
				if (item is Folder)
				{
					// Store it as the selected folder.
					selectedFolder = (Folder)item;

					// Enable the OK button.
					this.okButton.Enabled = true;
				}
				// In any other case: 
				else
					// Disable the OK button.
					this.okButton.Enabled = false;
			}
			// In any other case: 
			else
				// Disable the OK button.
				this.okButton.Enabled = false;
		}

		public override string LocalizedFormName
		{
			// This key, not the form Text, names the form's localized resources; the "%%" button
			// texts depend on it.
			get { return "ExistingFolders"; }
		}
		#region Windows Form Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.cancelButton = new Button();
			this.okButton = new Button();
			this.foldersTree = new FastTree();
			this.SuspendLayout();
			// 
			// cancelButton
			// 
			this.cancelButton.Anchor = ((AnchorStyles.Bottom | AnchorStyles.Right));
			this.cancelButton.DialogResult = DialogResult.Cancel;
			this.cancelButton.Location = new Point(398, 436);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new Size(75, 23);
			this.cancelButton.TabIndex = 6;
			this.cancelButton.Text = "%%Buttons.Cancel";
			this.cancelButton.UseVisualStyleBackColor = true;
			// 
			// okButton
			// 
			this.okButton.Anchor = ((AnchorStyles.Bottom | AnchorStyles.Right));
			this.okButton.DialogResult = DialogResult.OK;
			this.okButton.Enabled = false;
			this.okButton.Location = new Point(317, 436);
			this.okButton.Name = "okButton";
			this.okButton.Size = new Size(75, 23);
			this.okButton.TabIndex = 5;
			this.okButton.Text = "%%Buttons.OK";
			this.okButton.UseVisualStyleBackColor = true;
			// 
			// foldersTree
			// 
			this.foldersTree.AllowDragNode = true;
			this.foldersTree.AllowDrop = true;
			this.foldersTree.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right)));
			this.foldersTree.BackColor = SystemColors.Window;
			this.foldersTree.DefaultNodeIcon = null;
			this.foldersTree.ForeColor = SystemColors.WindowText;
			this.foldersTree.ImageList = null;
			this.foldersTree.Location = new Point(12, 12);
			this.foldersTree.Name = "modelsTree";
			this.foldersTree.SelectedNode = null;
			this.foldersTree.ShowCheckboxes = false;
			this.foldersTree.Size = new Size(461, 418);
			this.foldersTree.TabIndex = 7;
			this.foldersTree.AfterSelect += new FastTree.NodeEventHandler(this.foldersTree_AfterSelect);
			// 
			// ExistingModelsForm
			// 
			this.AcceptButton = this.okButton;
			this.AutoScaleMode = AutoScaleMode.None;
			this.CancelButton = this.cancelButton;
			this.ClientSize = new Size(485, 471);
			this.Controls.Add(this.foldersTree);
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.okButton);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ExistingModelsForm";
			this.ShowIcon = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "ExistingModelsForm";
			this.ResumeLayout(false);

		}
		#endregion
	}
}
