/*
 * Shows the project's model elements in a sortable grid, with a relations panel that displays the
 * item in the grid's current row. BindData is the central refresh: it asks the project for
 * elements from the repositories chosen by three toolbar toggles, binds them to the grid, updates
 * the relations panel and recounts the most used element types. The form subscribes to the
 * project's command added, undone and redone events in the constructor and removes them in
 * Dispose, but it rebinds only while it is active. The add-element split button builds its
 * drop-down from recently added types, the most common types, and the types allowed alongside the
 * selected element; picking one creates the element, adds it through a project command and opens
 * its properties dialog.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ElleRen.Core.Commands;
using ElleRen.Core.MetaModel;
using ElleRen.Core.Projecting;
using ElleRen.Dialogs.ElementTypePicker;
using ElleRen.Dialogs.Properties;
using GarreTix.Controls.FastGrid;
using ElleRen.Controls.ProjectExplorer;
using ElleRen.Core.GraphDiagrams.Nodes;
using ElleRen.Forms.ElementBrowser;
using ElleRen.Lists;
using ElleRen.Properties;
using ElleRen.Controls.TabSwitch;
using ElleRen.Menus;
using ElleRen.Printing.Tables;
using GarreTix.Controls;
using GarreTix.Controls.Base.Grids;
using ElleRen.Dialogs.Save;
using GarreTix.Controls.ContextMenus;

namespace ElleRen.Forms
{
	public class ElementBrowserForm : MainFormChild, GarreTix.Localization.ILocalizable, IThumbnailForm
	{
		Project project;
		public Project Project
		{
			get { return project; }
			set { project = value; }
		}

		/// <summary>
		/// These flags are passed straight to GetElements. They start true to match the designer,
		/// where all three buttons are Checked, and each button's click handler copies its Checked
		/// state here and rebinds.
		/// </summary>
		private bool includeProjectRepository = true;
		private bool includeFolderRepositories = true;
		private bool includeDiagramRepositories = true;

		public ElementBrowserForm(MainForm mainForm, Project project)
			: base(mainForm)
		{
			InitializeComponent();
			
			this.project = project;
			// Dispose removes these handlers by building new delegates for the same methods, which
			// works because delegate equality compares the target and the method.
			this.project.CommandAdded += new GarreTix.Common.Commands.CommandStack.ExecutedEventHandler(project_CommandAdded);
			this.project.CommandUndone += new GarreTix.Common.Commands.CommandStack.ExecutedEventHandler(project_CommandUndone);
			this.project.CommandRedone += new GarreTix.Common.Commands.CommandStack.ExecutedEventHandler(project_CommandRedone);
			elementGrid.MainForm = mainForm;
		}

		private void ElementBrowserForm_Load(object sender, EventArgs e)
		{
			this.Icon = ((System.Drawing.Icon)(new System.ComponentModel.ComponentResourceManager(GetType()).GetObject("$this.Icon")));
			InitializeToolstrips();
			BindData();
			UpdateElementInfo();
		}

		private void InitializeToolstrips()
		{
			ToolStripRenderer renderer = ApplicationDefaults.DefaultToolStripRenderer;
			mainToolStrip.Renderer = renderer;
		}

		private void BindData()
		{
			relationsPanel.Project = project;
			relationsPanel.MainForm = this.MainForm;
			List<IModelElement> elements = project.GetElements(includeProjectRepository, 
				includeFolderRepositories, 
				includeDiagramRepositories, null);
			elementGrid.BindData(elements);
			UpdateElementInfo();
			// Most-used types are counted from the same list that was just bound, so they follow
			// the current repository toggles.
			ResolveMostUsedTypes(elements);
		}

		private void ResolveMostUsedTypes(List<IModelElement> items)
		{
			mostUsedTypes.Clear();

			// GroupBy keeps groups in first-seen order and OrderByDescending is stable, so ties
			// keep that order. For example, with 10 classes, 4 actors and 4 notes seen in that
			// order, the result is class, actor, note, and never more than seven ids.
			foreach (string typeId in items.GroupBy(x => x.TypeName).OrderByDescending(x => x.Count()).Take(7).Select(x => x.Key).ToList())
			{
				mostUsedTypes.Add(MetaModel.Instance.GetElementTypeById(typeId));					
			}
		}

		private void elementGrid_MouseUp(object sender, MouseEventArgs e)
		{
		}

		public void RestoreGrid()
		{
			// The configuration key must match the one used in SaveGrid for a saved layout to be
			// found.
			GridManager.Default.RestoreConfiguration(elementGrid, "ElementBrowser");
		}

		public void SaveGrid()
		{
			GridManager.Default.SaveConfiguration(elementGrid, "ElementBrowser");
		}

		public override GarreTix.Localization.SpecializedLocalizer ApplyLocalization()
		{
			GarreTix.Localization.SpecializedLocalizer localizer = GarreTix.Localization.Localizer.Instance.GetFormLocalizer(this);
			localizer.AutoLocalizeForm(this);
			return localizer;
		}

		public override string LocalizedFormName
		{
			get { return "ElementBrowserForm"; }
		}

		private static System.Drawing.Image myIcon;
		/// <summary>
		/// The cache is static, so all instances share one image, loaded on the first call.
		/// </summary>
		public Image GetThumbnail()
		{
			if (myIcon == null)
			{
				myIcon = Resources.ElementBrowser;
			}
			return myIcon;
		}

		public bool MaintainAspectRatio()
		{
			return true;
		}

		private void ElementBrowserForm_Activated(object sender, EventArgs e)
		{
			// Rebinding on every activation catches changes that RefreshIfVisible skipped while
			// this form was inactive.
			BindData();
		}

		private void elementGrid_CurrentRowChanged(object sender, EventArgs e)
		{
			UpdateElementInfo();
		}

		private void UpdateElementInfo()
		{
			// FixedRows is 1, so index 0 is the header row and data starts at 1. When the
			// condition fails, SetItem is not called and the panel keeps its previous item.
			if (elementGrid.CurrentRow != null && elementGrid.CurrentRowIndex > 0)
			{
				IModelElement element = elementGrid.GetSelectedModelElement();
				relationsPanel.SetItem(element);
			}
		}

		private void filterTextBox_TextChanged(object sender, EventArgs e)
		{
			elementGrid.ApplyNameFilter(filterTextBox.Text);
		}

		private void projectRepositoryToolStripButton_Click(object sender, EventArgs e)
		{
			includeProjectRepository = projectRepositoryToolStripButton.Checked;
			BindData();
		}

		private void folderRepositoriesToolStripButton_Click(object sender, EventArgs e)
		{
			includeFolderRepositories = folderRepositoriesToolStripButton.Checked;
			BindData();
		}

		private void diagramRepositoriesToolStripButton_Click(object sender, EventArgs e)
		{
			includeDiagramRepositories = diagramRepositoriesToolStripButton.Checked;
			BindData();
		}

		private void exportToolStripButton_Click(object sender, EventArgs e)
		{
			elementGrid.Save();
		}

		private void refreshToolStripButton_Click(object sender, EventArgs e)
		{
			BindData();
		}

		private void project_CommandAdded(object sender, EventArgs e)
		{
			RefreshIfVisible();
		}

		private void RefreshIfVisible()
		{
			// Rebinding is skipped for commands run while another window is active. The Activated
			// handler makes up for this when the form is shown again.
			if (this.MainForm.ActiveMdiChild == this || this == ActiveForm)
			{
				BindData();
			}
		}

		private void project_CommandRedone(object sender, EventArgs e)
		{
			RefreshIfVisible();
		}

		private void project_CommandUndone(object sender, EventArgs e)
		{
			RefreshIfVisible();
		}

		protected override void OnClosed(EventArgs e)
		{
			base.OnClosed(e);
		}

		private void printToolStripButton_Click(object sender, EventArgs e)
		{
			var printForm = new TablePrintForm(elementGrid);
			printForm.ShowDialog(this.ParentForm);
		}

		private void addElementToolStripButton_ButtonClick(object sender, EventArgs e)
		{
			var form = new ElementTypePickerForm();
			if (form.ShowDialog(this) == DialogResult.OK)
			{
				AddElement(form.SelectedType);
			}
		}
    	
		private void AddElement(ElementType selectedType)
		{
			// The oldest entry is removed when the list already holds eight, even if the chosen
			// type is already present, so the list never exceeds eight. For example, at count 8
			// one entry is removed to give 7, then a new type brings it back to 8.
			if (lastUsedTypes.Count > 7)
			{
				lastUsedTypes.RemoveAt(0);
			}

			// An existing type is not moved to the end, so the order reflects when each type was
			// first added.
			if (!lastUsedTypes.Contains(selectedType))
			{
				lastUsedTypes.Add(selectedType);
			}

			// Passing true allows a non-public parameterless constructor. The cast throws if the
			// type does not derive from ModelElement.
			var element = (ModelElement)Activator.CreateInstance(selectedType.Type, true);
			var command = new AddModelElementsCommand(project, new List<IModelElement        >() { element });
			// The element goes through the project's Execute with a command, not direct insertion.
			// The properties dialog opens afterwards, so it edits an element that is already in
			// the project.
			project.Execute(command);

			var propForm = new ItemPropertiesForm(this.Project, element);
			propForm.ShowDialog(this);
		}

		private void addElementToolStripButton_DropDownOpening(object sender, EventArgs e)
		{
			// The menu is rebuilt on every opening, so it reflects the current lists and grid
			// selection.
			addElementToolStripButton.DropDownItems.Clear();

			foreach (var type in lastUsedTypes)
			{	            
				AddMenuItemForElementType(type);
			}
			// This separator is added even when lastUsedTypes is empty.
			addElementToolStripButton.DropDownItems.Add(new ToolStripSeparator());
			foreach (var type in mostUsedTypes)
			{
				AddMenuItemForElementType(type);
			}

			var selectedElement = elementGrid.SelectedElement;
			if (selectedElement != null)
			{
				var metaType = MetaModel.Instance.GetElementType(selectedElement);
				if (metaType != null)
				{
					addElementToolStripButton.DropDownItems.Add(new ToolStripSeparator());

					// Takes the element types allowed in every diagram type that accepts the
					// selected element's type. Distinct drops duplicates across diagrams, and the
					// list is sorted by name and capped at fourteen.
					foreach (var type in metaType.AllowedInDiagrams.SelectMany(x => x.AllowedElements).Distinct().OrderBy(x => x.Name).Take(14))
					{
						AddMenuItemForElementType(type);
					}
				}
			}
		}

		private void AddMenuItemForElementType(ElementType type)
		{
			// The icon is looked up by the CLR type name, not by the element type's display Name.
			var image = ElleRen.Lists.ProjectTreeIcons.ImageList.GetImage(type.Type.Name);
			// The ElementType is stored in Tag so that DropDownItemClicked can recover it.
			addElementToolStripButton.DropDownItems.Add(type.Name, image).Tag = type;
		}

		private void addElementToolStripButton_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
		{
			// Separators and any item without an ElementType tag fail this check and are ignored.
			if (e.ClickedItem != null && e.ClickedItem.Tag is ElementType)
			{
				var type = (ElementType)e.ClickedItem.Tag;
        		AddElement(type);
			}
		}
    
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && (components != null) )
			{
				components.Dispose();
			}
			// Unsubscribing keeps the project from calling handlers on a disposed form and from
			// holding a reference to it.
			if (project != null)
			{
				project.CommandAdded -= new GarreTix.Common.Commands.CommandStack.ExecutedEventHandler(project_CommandAdded);
				project.CommandUndone -= new GarreTix.Common.Commands.CommandStack.ExecutedEventHandler(project_CommandUndone);
				project.CommandRedone -= new GarreTix.Common.Commands.CommandStack.ExecutedEventHandler(project_CommandRedone);
			}
			base.Dispose( disposing );
		}


		/// <summary>
		/// Holds the types added through this form, oldest first, for as long as this form instance
		/// lives. mostUsedTypes is replaced on every BindData.
		/// </summary>
		List<ElementType> lastUsedTypes = new List<ElementType>();
		List<ElementType> mostUsedTypes = new List<ElementType>();
				
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
        	System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ElementBrowserForm));
        	this.splitContainer1 = new System.Windows.Forms.SplitContainer();
        	this.elementGrid = new ElleRen.Forms.ElementBrowser.ElementBrowserGrid();
        	this.relationsPanel = new ElleRen.Forms.ElementBrowser.RelationsPanel();
        	this.mainToolStrip = new System.Windows.Forms.ToolStrip();
        	this.addElementToolStripButton = new System.Windows.Forms.ToolStripSplitButton();
        	this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
        	this.findToolStripLabel = new System.Windows.Forms.ToolStripLabel();
        	this.filterTextBox = new System.Windows.Forms.ToolStripTextBox();
        	this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
        	this.repositoriesToolStripLabel = new System.Windows.Forms.ToolStripLabel();
        	this.projectRepositoryToolStripButton = new System.Windows.Forms.ToolStripButton();
        	this.folderRepositoriesToolStripButton = new System.Windows.Forms.ToolStripButton();
        	this.diagramRepositoriesToolStripButton = new System.Windows.Forms.ToolStripButton();
        	this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
        	this.exportToolStripButton = new System.Windows.Forms.ToolStripButton();
        	this.printToolStripButton = new System.Windows.Forms.ToolStripButton();
        	((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
        	this.splitContainer1.Panel1.SuspendLayout();
        	this.splitContainer1.Panel2.SuspendLayout();
        	this.splitContainer1.SuspendLayout();
        	this.mainToolStrip.SuspendLayout();
        	this.SuspendLayout();
        	// 
        	// splitContainer1
        	// 
        	this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
        	this.splitContainer1.Location = new System.Drawing.Point(0, 25);
        	this.splitContainer1.Name = "splitContainer1";
        	// 
        	// splitContainer1.Panel1
        	// 
        	this.splitContainer1.Panel1.Controls.Add(this.elementGrid);
        	// 
        	// splitContainer1.Panel2
        	// 
        	this.splitContainer1.Panel2.Controls.Add(this.relationsPanel);
        	this.splitContainer1.Size = new System.Drawing.Size(654, 481);
        	this.splitContainer1.SplitterDistance = 412;
        	this.splitContainer1.TabIndex = 2;
        	// 
        	// elementGrid
        	// 
        	this.elementGrid.AllowAddNewRow = false;
        	this.elementGrid.AllowColumnDrag = false;
        	this.elementGrid.AllowMultiSelect = false;
        	this.elementGrid.AllowRowDrag = false;
        	this.elementGrid.AllowRowResizing = false;
        	this.elementGrid.AllowSort = true;
        	this.elementGrid.BackColor = System.Drawing.SystemColors.Window;
        	this.elementGrid.ColumnAutoSize = false;
        	this.elementGrid.CurrentColumnIndex = 0;
        	this.elementGrid.CurrentRowIndex = 0;
        	this.elementGrid.DefaultRowHeight = 20;
        	this.elementGrid.Dock = System.Windows.Forms.DockStyle.Fill;
        	this.elementGrid.EditStyle = GarreTix.Controls.FastGrid.EditStyle.EditOnMouseClick;
        	this.elementGrid.ExtendLastColumn = false;
        	this.elementGrid.FixedCellEditStyle = GarreTix.Controls.FastGrid.EditStyle.None;
        	this.elementGrid.FixedColumns = 0;
        	this.elementGrid.FixedRows = 1;
        	this.elementGrid.Location = new System.Drawing.Point(0, 0);
        	this.elementGrid.MainForm = null;
        	this.elementGrid.Name = "elementGrid";
        	this.elementGrid.OffsetX = 0;
        	this.elementGrid.OffsetY = 0;
        	this.elementGrid.ShowColumnLines = true;
        	this.elementGrid.Size = new System.Drawing.Size(412, 481);
        	this.elementGrid.TabIndex = 0;
        	this.elementGrid.VerticalTextInColumns = false;
        	this.elementGrid.Zoom = 1F;
        	this.elementGrid.CurrentRowChanged += new System.EventHandler(this.elementGrid_CurrentRowChanged);
        	this.elementGrid.MouseUp += new System.Windows.Forms.MouseEventHandler(this.elementGrid_MouseUp);
        	// 
        	// relationsPanel
        	// 
        	this.relationsPanel.AutoScroll = true;
        	this.relationsPanel.Dock = System.Windows.Forms.DockStyle.Fill;
        	this.relationsPanel.Location = new System.Drawing.Point(0, 0);
        	this.relationsPanel.Name = "relationsPanel";
        	this.relationsPanel.Size = new System.Drawing.Size(238, 481);
        	this.relationsPanel.TabIndex = 1;
        	// 
        	// mainToolStrip
        	// 
        	this.mainToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
									this.addElementToolStripButton,
									this.toolStripSeparator3,
									this.findToolStripLabel,
									this.filterTextBox,
									this.toolStripSeparator1,
									this.repositoriesToolStripLabel,
									this.projectRepositoryToolStripButton,
									this.folderRepositoriesToolStripButton,
									this.diagramRepositoriesToolStripButton,
									this.toolStripSeparator2,
									this.exportToolStripButton,
									this.printToolStripButton});
        	this.mainToolStrip.Location = new System.Drawing.Point(0, 0);
        	this.mainToolStrip.Name = "mainToolStrip";
        	this.mainToolStrip.Size = new System.Drawing.Size(654, 25);
        	this.mainToolStrip.TabIndex = 4;
        	this.mainToolStrip.Text = "toolStrip1";
        	// 
        	// addElementToolStripButton
        	// 
        	this.addElementToolStripButton.Image = global::ElleRen.Properties.Resources.add;
        	this.addElementToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
        	this.addElementToolStripButton.Name = "addElementToolStripButton";
        	this.addElementToolStripButton.Size = new System.Drawing.Size(118, 22);
        	this.addElementToolStripButton.Text = "##AddElement";
        	this.addElementToolStripButton.ButtonClick += new System.EventHandler(this.addElementToolStripButton_ButtonClick);
        	this.addElementToolStripButton.DropDownOpening += new System.EventHandler(this.addElementToolStripButton_DropDownOpening);
        	this.addElementToolStripButton.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.addElementToolStripButton_DropDownItemClicked);
        	// 
        	// toolStripSeparator3
        	// 
        	this.toolStripSeparator3.Name = "toolStripSeparator3";
        	this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
        	// 
        	// findToolStripLabel
        	// 
        	this.findToolStripLabel.Image = global::ElleRen.Properties.Resources.Search;
        	this.findToolStripLabel.Name = "findToolStripLabel";
        	this.findToolStripLabel.Size = new System.Drawing.Size(16, 22);
        	// 
        	// filterTextBox
        	// 
        	this.filterTextBox.Name = "filterTextBox";
        	this.filterTextBox.Size = new System.Drawing.Size(150, 25);
        	this.filterTextBox.TextChanged += new System.EventHandler(this.filterTextBox_TextChanged);
        	// 
        	// toolStripSeparator1
        	// 
        	this.toolStripSeparator1.Name = "toolStripSeparator1";
        	this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
        	// 
        	// repositoriesToolStripLabel
        	// 
        	this.repositoriesToolStripLabel.Name = "repositoriesToolStripLabel";
        	this.repositoriesToolStripLabel.Size = new System.Drawing.Size(85, 22);
        	this.repositoriesToolStripLabel.Text = "##Repositories";
        	// 
        	// projectRepositoryToolStripButton
        	// 
        	this.projectRepositoryToolStripButton.Checked = true;
        	this.projectRepositoryToolStripButton.CheckOnClick = true;
        	this.projectRepositoryToolStripButton.CheckState = System.Windows.Forms.CheckState.Checked;
        	this.projectRepositoryToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        	this.projectRepositoryToolStripButton.Image = global::ElleRen.Properties.Resources.Project16;
        	this.projectRepositoryToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
        	this.projectRepositoryToolStripButton.Name = "projectRepositoryToolStripButton";
        	this.projectRepositoryToolStripButton.Size = new System.Drawing.Size(23, 22);
        	this.projectRepositoryToolStripButton.Text = "##ProjectRepository";
        	this.projectRepositoryToolStripButton.Click += new System.EventHandler(this.projectRepositoryToolStripButton_Click);
        	// 
        	// folderRepositoriesToolStripButton
        	// 
        	this.folderRepositoriesToolStripButton.Checked = true;
        	this.folderRepositoriesToolStripButton.CheckOnClick = true;
        	this.folderRepositoriesToolStripButton.CheckState = System.Windows.Forms.CheckState.Checked;
        	this.folderRepositoriesToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        	this.folderRepositoriesToolStripButton.Image = global::ElleRen.Properties.Resources.Model16;
        	this.folderRepositoriesToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
        	this.folderRepositoriesToolStripButton.Name = "folderRepositoriesToolStripButton";
        	this.folderRepositoriesToolStripButton.Size = new System.Drawing.Size(23, 22);
        	this.folderRepositoriesToolStripButton.Text = "##FolderRepositories";
        	this.folderRepositoriesToolStripButton.Click += new System.EventHandler(this.folderRepositoriesToolStripButton_Click);
        	// 
        	// diagramRepositoriesToolStripButton
        	// 
        	this.diagramRepositoriesToolStripButton.Checked = true;
        	this.diagramRepositoriesToolStripButton.CheckOnClick = true;
        	this.diagramRepositoriesToolStripButton.CheckState = System.Windows.Forms.CheckState.Checked;
        	this.diagramRepositoriesToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        	this.diagramRepositoriesToolStripButton.Image = global::ElleRen.Properties.Resources.Diagram16;
        	this.diagramRepositoriesToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
        	this.diagramRepositoriesToolStripButton.Name = "diagramRepositoriesToolStripButton";
        	this.diagramRepositoriesToolStripButton.Size = new System.Drawing.Size(23, 22);
        	this.diagramRepositoriesToolStripButton.Text = "##DiagramRepositories";
        	this.diagramRepositoriesToolStripButton.Click += new System.EventHandler(this.diagramRepositoriesToolStripButton_Click);
        	// 
        	// toolStripSeparator2
        	// 
        	this.toolStripSeparator2.Name = "toolStripSeparator2";
        	this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
        	// 
        	// exportToolStripButton
        	// 
        	this.exportToolStripButton.Image = global::ElleRen.Properties.Resources.Save;
        	this.exportToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
        	this.exportToolStripButton.Name = "exportToolStripButton";
        	this.exportToolStripButton.Size = new System.Drawing.Size(74, 22);
        	this.exportToolStripButton.Text = "##Export";
        	this.exportToolStripButton.Click += new System.EventHandler(this.exportToolStripButton_Click);
        	// 
        	// printToolStripButton
        	// 
        	this.printToolStripButton.Image = global::ElleRen.Properties.Resources.Print;
        	this.printToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
        	this.printToolStripButton.Name = "printToolStripButton";
        	this.printToolStripButton.Size = new System.Drawing.Size(66, 22);
        	this.printToolStripButton.Text = "##Print";
        	this.printToolStripButton.Click += new System.EventHandler(this.printToolStripButton_Click);
        	// 
        	// ElementBrowserForm
        	// 
        	this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
        	this.ClientSize = new System.Drawing.Size(654, 506);
        	this.Controls.Add(this.splitContainer1);
        	this.Controls.Add(this.mainToolStrip);
        	this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
        	this.Location = new System.Drawing.Point(0, 0);
        	this.Name = "ElementBrowserForm";
        	this.Text = "ElementBrowser";
        	this.Activated += new System.EventHandler(this.ElementBrowserForm_Activated);
        	this.Load += new System.EventHandler(this.ElementBrowserForm_Load);
        	this.splitContainer1.Panel1.ResumeLayout(false);
        	this.splitContainer1.Panel2.ResumeLayout(false);
        	((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
        	this.splitContainer1.ResumeLayout(false);
        	this.mainToolStrip.ResumeLayout(false);
        	this.mainToolStrip.PerformLayout();
        	this.ResumeLayout(false);
        	this.PerformLayout();
		}
		#endregion

        private System.ComponentModel.IContainer components;
        private ElleRen.Forms.ElementBrowser.ElementBrowserGrid elementGrid;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private ElleRen.Forms.ElementBrowser.RelationsPanel relationsPanel;
        private System.Windows.Forms.ToolStrip mainToolStrip;
        private System.Windows.Forms.ToolStripTextBox filterTextBox;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripLabel repositoriesToolStripLabel;
        private System.Windows.Forms.ToolStripButton projectRepositoryToolStripButton;
        private System.Windows.Forms.ToolStripButton folderRepositoriesToolStripButton;
        private System.Windows.Forms.ToolStripButton diagramRepositoriesToolStripButton;
        private System.Windows.Forms.ToolStripLabel findToolStripLabel;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton exportToolStripButton;
        private System.Windows.Forms.ToolStripButton printToolStripButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripSplitButton addElementToolStripButton;
    }
}
