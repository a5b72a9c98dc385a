/*
 * Shows a project's model elements in a grid, with a relations panel for the selected row, inside
 * an MDI main window. On load, BindData fills the grid from project.GetItems, filtered by three
 * repository flags that the toolbar toggles switch. Changing the selected row pushes the element
 * into the relations panel. Editing the Name or ID cells, or choosing Delete, runs commands
 * through project.Execute. The form listens to the project's command added, undone and redone
 * events and rebuilds the grid only while it is the active MDI child. Row 0 is the fixed header
 * row, so data rows start at index 1.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ElleRen.Controls.DiagramMenu;
using ElleRen.Controls.FastGrid;
using ElleRen.Controls.TabSwitch;
using ElleRen.Core;
using ElleRen.Core.Commands;
using ElleRen.Core.Commands.Renaming;
using ElleRen.Core.MetaModel;
using ElleRen.Core.Projecting;
using ElleRen.Dialogs.Properties;
using ElleRen.Gui;
using ElleRen.Lists;
using ElleRen.Localization;
using Resources = ElleRen.Properties.Resources;

namespace ElleRen.MdiChildrenForms {
	public class ElementBrowserForm : EnhancedForm, ILocalizable, IThumbnailForm {
		private Project project;

		public Project Project {
			get { return project; }
			set { project = value; }
		}

		/// <summary>
		/// GetIcon picks one of these by each element's ProjectVisibility; the toolbar buttons use
		/// the same resources.
		/// </summary>
		private Image projectIcon = Resources.Project16;
		private Image modelIcon = Resources.Model16;
		private Image diagramIcon = Resources.Diagram16;

		// Column definitions
		private GridColumn idColumn;
		private GridColumn elementIconColumn;
		private GridColumn itemColumn;
		private GridColumn iconColumn;
		private GridColumn nameColumn;
		private GridColumn customIDColumn;
		private GridColumn typeColumn;
		private GridColumn systemTypeColumn;

		// Search data
		private bool includeProjectRepository = true;
		/// <summary>
		/// These are passed to project.GetItems on every bind. They start true to match the
		/// buttons, which the designer sets to Checked.
		/// </summary>
		private bool includeModelRepositories = true;
		private bool includeDiagramRepositories = true;

		private IContainer components;
		private FastGrid elementGrid;
		private DiagramMenu diagramMenu;
		private ContextMenuStrip elementContextMenuStrip;
		private ToolStripMenuItem openDiagramToolStripMenuItem;
		private ToolStripSeparator toolStripMenuItem1;
		private ToolStripMenuItem renameToolStripMenuItem;
		private ToolStripMenuItem deleteToolStripMenuItem;
		private ToolStripMenuItem propertiesToolStripMenuItem;
		private SplitContainer splitContainer1;
		private ElementBrowser.RelationsPanel relationsPanel;
		private ToolStrip mainToolStrip;
		private ToolStripTextBox filterTextBox;
		private ToolStripSeparator toolStripSeparator1;
		private ToolStripLabel repositoriesToolStripLabel;
		private ToolStripButton projectRepositoryToolStripButton;
		private ToolStripButton modelRepositoriesToolStripButton;
		private ToolStripButton diagramRepositoriesToolStripButton;
		private ToolStripLabel findToolStripLabel;
		private ToolStripSeparator toolStripSeparator2;
		private ToolStripButton exportToolStripButton;

		/// <summary>
		/// The handlers added here are removed in Dispose. They read MdiParent, so the form must be
		/// shown as an MDI child before any command runs.
		/// </summary>
		public ElementBrowserForm(Project project) {
			InitializeComponent();
			this.project = project;
			this.project.CommandAdded += new CommandStack.ExecutedEventHandler(project_CommandAdded);
			this.project.CommandUndone += new CommandStack.ExecutedEventHandler(project_CommandUndone);
			this.project.CommandRedone += new CommandStack.ExecutedEventHandler(project_CommandRedone);
		}

		/// <summary>
		/// The grid must be filled before UpdateElementInfo can find a current data row.
		/// </summary>
		private void ElementBrowserForm_Load(object sender, EventArgs e) {
			this.Icon = (Icon)(new System.ComponentModel.ComponentResourceManager(GetType()).GetObject("$this.Icon"));
			InitializeToolstrips();
			BindData();
			UpdateElementInfo();
		}


		private void InitializeToolstrips() {
			ToolStripRenderer renderer = ApplicationInfo.DefaultToolStripRenderer;
			mainToolStrip.Renderer = renderer;
			elementContextMenuStrip.Renderer = renderer;
		}

		/// <summary>
		/// Rebuilds every data row from scratch. MdiParent must be a MainForm or the cast throws.
		/// BeginUpdate and EndUpdate wrap the whole refill.
		/// </summary>
		private void BindData() {
			relationsPanel.Project = project;
			relationsPanel.MainForm = (MainForm)MdiParent;
			elementGrid.BeginUpdate();
			InitializeGrid();

			// Red at alpha 40 gives a faint tint. One style instance is shared by all unused rows
			// in this pass.
			GridStyle unusedBackgroundStyle = new GridStyle();
			unusedBackgroundStyle.BackgroundColor = Color.FromArgb(40, Color.Red);
			
			foreach (ModelElement item in project.GetItems(includeProjectRepository, includeModelRepositories, includeDiagramRepositories)) {
				Image elementIcon = GetIcon(item);
				Image itemIcon = null;
				string visualLanguageClassName = item.GetType().Name;
				// The tree icon is looked up by the element's runtime class name.
				itemIcon = ProjectTreeIcons.ImageList.GetImage(visualLanguageClassName);
				string elementType = MetaModel.Instance.GetElementType(item).Name;
				// Values fill columns by position in the order InitializeGrid added them: ID,
				// Icon, ElementIcon, Name, CID, Type, SystemType, Item. The element itself sits in
				// the Item column so handlers can get it back.
				GridRow row = elementGrid.AddRow(item.Uid, elementIcon, itemIcon, item.Name, item.CustomID, elementType, item.TypeName, item);
				if (!item.IsUsed) {
					row.Style = unusedBackgroundStyle;
				}
			}

			elementGrid.EndUpdate();
		}

		/// <summary>
		/// Returns null for any visibility other than Project, Model or Diagram, which leaves that
		/// cell without an image.
		/// </summary>
		private Image GetIcon(ModelElement item) {
			switch (item.ProjectVisibility) {
				case ElementProjectVisibility.Project:
					return projectIcon;
				case ElementProjectVisibility.Model:
					return modelIcon;
				case ElementProjectVisibility.Diagram:
					return diagramIcon;
				default:
					return null;
			}
		}

		/// <summary>
		/// The first call builds the columns, detected by the missing "ID" column, and adds the
		/// single header row (FixedRows is 1). Later calls only clear data rows, so the columns and
		/// header survive each rebind. Header texts come from the "Form" section under
		/// LocalizedFormName.
		/// </summary>
		private void InitializeGrid() {
			if (!elementGrid.Data.HasColumn("ID")) {
				SpecializedLocalizer textLocalizer = Localizer.Instance.GetSpecializedLocalizer(LocalizedFormName, "Form");
				elementGrid.Clear();
				elementGrid.AddRow();
				idColumn = new GridColumn(elementGrid.Data, "ID", "ID", false);
				elementGrid.AddColumn(idColumn);
				iconColumn = elementGrid.AddColumn("Icon", "", 20);
				elementIconColumn = elementGrid.AddColumn("ElementIcon", "", 20);
				nameColumn = elementGrid.AddColumn("Name", textLocalizer.Get("Name"));
				// Only Name and CID are editable; edits are turned into commands in
				// elementGrid_CellEdited.
				nameColumn.IsEditable = true;
				customIDColumn = elementGrid.AddColumn("CID", textLocalizer.Get("ID"));
				customIDColumn.IsEditable = true;
				typeColumn = elementGrid.AddColumn("Type", textLocalizer.Get("Type"));
				systemTypeColumn = elementGrid.AddColumn("SystemType", textLocalizer.Get("SystemType"));
				itemColumn = new GridColumn(elementGrid.Data, "Item", "", false);
				elementGrid.AddColumn(itemColumn);
				return;
			}
			elementGrid.ClearNonFixedRows();
		}

		/// <summary>
		/// The context menu opens at the mouse position, relative to the grid.
		/// </summary>
		private void elementGrid_MouseUp(object sender, MouseEventArgs e) {
			if (e.Button == MouseButtons.Right) {
				elementContextMenuStrip.Show(elementGrid, e.X, e.Y);
			}
		}

		/// <summary>
		/// Finds the element by the text of the current row's ID cell, then lists the distinct
		/// parent diagrams of its concrete items, skipping items with no parent. Example: two items
		/// in diagram A and one with no parent give [A]. If no element is found, the menu keeps its
		/// previous list.
		/// </summary>
		private void diagramMenu_Opening(object sender, CancelEventArgs e) {
			ModelElement element = project.FindAbstratItemInAllRepositories(elementGrid.CurrentRow.GetCell(idColumn).Value.ToString());
			if (element != null) {
				var diagrams = element.ConcreteItems.Where(x => x.ParentDiagram != null).Select(x => x.ParentDiagram).Distinct().ToList();
				diagramMenu.MainForm = (MainForm)MdiParent;
				diagramMenu.Diagrams = diagrams;
			}
		}

		/// <summary>
		/// This only starts the edit on the Name column; the rename itself is committed later by
		/// elementGrid_CellEdited.
		/// </summary>
		private void renameToolStripMenuItem_Click(object sender, EventArgs e) {
			elementGrid.CurrentColumnIndex = elementGrid.Data.GetColumn("Name").Index;
			elementGrid.BeginEditing();
		}


		/// <summary>
		/// The command runs through the project before the row is taken out of the grid.
		/// </summary>
		private void deleteToolStripMenuItem_Click(object sender, EventArgs e) {
			GridCell itemCell = elementGrid.Data.GetCell("Item", elementGrid.CurrentRowIndex);
			if (itemCell != null) {
				ModelElement element = itemCell.Value as ModelElement;
				if (element != null) {
					DeleteFromProjectCommand deleteCommand = new DeleteFromProjectCommand(new List<ModelElement>() { element }, project);
					project.Execute(deleteCommand);
					elementGrid.Data.RemoveRow(elementGrid.CurrentRow);
				}
			}
		}


		/// <summary>
		/// The properties dialog is modal and owned by this form.
		/// </summary>
		private void propertiesToolStripMenuItem_Click(object sender, EventArgs e) {
			GridCell itemCell = elementGrid.Data.GetCell("Item", elementGrid.CurrentRowIndex);
			if (itemCell != null) {
				ModelElement element = itemCell.Value as ModelElement;
				ItemPropertiesForm itemPropertiesForm = new ItemPropertiesForm(project, element);
				itemPropertiesForm.ShowDialog(this);
			}
		}


		/// <summary>
		/// The element is read from the current row, not from the event. A null new value becomes
		/// an empty string. Edits in columns other than Name and CID are ignored.
		/// </summary>
		private void elementGrid_CellEdited(object sender, CellEditedEventArgs e) {
			GridCell itemCell = elementGrid.Data.GetCell("Item", elementGrid.CurrentRowIndex);
			if (itemCell != null) {
				ModelElement element = itemCell.Value as ModelElement;
				if (element != null) {
					if (e.ColumnIndex == nameColumn.Index) {
						RenameCommand renameCommand = new RenameCommand(element, (e.NewValue ?? "").ToString());
						project.Execute(renameCommand);
						return;
					}
					if (e.ColumnIndex == customIDColumn.Index) {
						SetCustomIDCommand command = new SetCustomIDCommand(element, (e.NewValue ?? "").ToString());
						project.Execute(command);
						return;
					}
				}
			}
		}

		#region ILocalizable medlemmer

		/// <summary>
		/// Every key is looked up in the form's own localizer, which is returned to the caller.
		/// </summary>
		public override SpecializedLocalizer ApplyLocalization() {
			// Localize from the FormLocalizer, e.g. ElementBrowserForm
			SpecializedLocalizer textLocalizer = Localizer.Instance.GetFormLocalizer(this);

			// Localize the form itself
			textLocalizer.Localize("Title", this);

			// Localize from the FormLocalizer, e.g. ElementBrowserForm
			textLocalizer.Localize("OpenDiagram", openDiagramToolStripMenuItem);
			textLocalizer.Localize("Rename", renameToolStripMenuItem);
			textLocalizer.Localize("Delete", deleteToolStripMenuItem);
			textLocalizer.Localize("Properties", propertiesToolStripMenuItem);

			// Localize from the FormLocalizer, e.g. ElementBrowserForm
			textLocalizer.Localize("Repositories", repositoriesToolStripLabel);
			textLocalizer.Localize("ProjectRepository", projectRepositoryToolStripButton);
			textLocalizer.Localize("ModelRepositories", modelRepositoriesToolStripButton);
			textLocalizer.Localize("DiagramRepositories", diagramRepositoriesToolStripButton);

			return textLocalizer;
		}

		/// <summary>
		/// InitializeGrid also uses this name to find the grid's column header texts.
		/// </summary>
		public override string LocalizedFormName {
			get { return "ElementBrowserForm"; }
		}

		#endregion

		#region IThumbnailForm medlemmer

		/// <summary>
		/// Static, so all instances share one thumbnail, loaded on the first call.
		/// </summary>
		private static Image myIcon = null;

		public Image GetThumbnail() {
			if (myIcon == null) {
				myIcon = Resources.ElementBrowser;
			}
			return myIcon;
		}

		public bool MaintainAspectRatio() {
			return true;
		}

		#endregion

		/// <summary>
		/// Rebinding on activation picks up changes made while RefreshIfVisible skipped this
		/// inactive window.
		/// </summary>
		private void ElementBrowserForm_Activated(object sender, System.EventArgs e) {
			BindData();
		}

		private void elementGrid_CurrentRowChanged(object sender, System.EventArgs e) {
			UpdateElementInfo();
		}

		/// <summary>
		/// An index above 0 skips the header row; otherwise the relations panel keeps its previous
		/// item.
		/// </summary>
		private void UpdateElementInfo() {
			if (elementGrid.CurrentRow != null && elementGrid.CurrentRowIndex > 0) {
				ModelElement element = elementGrid.CurrentRow.GetCell(itemColumn).Value as ModelElement;
				relationsPanel.SetItem(element);
			}
		}

		/// <summary>
		/// Case-insensitive substring match on the name or the custom ID, starting at row 1 to
		/// leave the header alone. Example: "ab" matches "TabSheet". An empty filter shows every
		/// row, because every string contains "". UpdateLayout applies the visibility changes.
		/// </summary>
		private void ApplyNameFilter(string nameFilter) {
			nameFilter = nameFilter.ToLower();
			for (int i = 1; i < elementGrid.Data.Rows.Count; i++) {
				string name = elementGrid.Data.GetCell("Name", i).Value.ToString().ToLower();
				string customID = elementGrid.Data.GetCell(customIDColumn, i).Value.ToString().ToLower();
				if (name.Contains(nameFilter) || customID.Contains(nameFilter)) {
					elementGrid.Data.Rows[i].Visible = true;
				} else {
					elementGrid.Data.Rows[i].Visible = false;
				}
			}
			elementGrid.Data.UpdateLayout();
		}

		private void filterTextBox_TextChanged(object sender, EventArgs e) {
			ApplyNameFilter(filterTextBox.Text);
		}

		/// <summary>
		/// CheckOnClick has already flipped Checked before Click is raised, so the flag takes the
		/// new state; then the grid is rebuilt.
		/// </summary>
		private void projectRepositoryToolStripButton_Click(object sender, EventArgs e) {
			includeProjectRepository = projectRepositoryToolStripButton.Checked;
			BindData();
		}

		private void modelRepositoriesToolStripButton_Click(object sender, EventArgs e) {
			includeModelRepositories = modelRepositoriesToolStripButton.Checked;
			BindData();
		}

		private void diagramRepositoriesToolStripButton_Click(object sender, EventArgs e) {
			includeDiagramRepositories = diagramRepositoriesToolStripButton.Checked;
			BindData();
		}

		private void exportToolStripButton_Click(object sender, EventArgs e) {
			elementGrid.Save();
		}

		private void refreshToolStripButton_Click(object sender, EventArgs e) {
			BindData();
		}

		private void project_CommandAdded(object sender, EventArgs e) {
			RefreshIfVisible();
		}

		/// <summary>
		/// Only the active MDI child rebuilds, so inactive browsers skip the work until their
		/// Activated event.
		/// </summary>
		private void RefreshIfVisible() {
			if (MdiParent.ActiveMdiChild == this) {
				// Visible, refresh
				BindData();
			}
		}


		private void project_CommandRedone(object sender, EventArgs e) {
			RefreshIfVisible();
		}

		private void project_CommandUndone(object sender, EventArgs e) {
			RefreshIfVisible();
		}

		/// <summary>
		/// Unsubscribing whatever the value of disposing stops the project's event lists from
		/// keeping this form reachable. Removal with new delegates works because delegates compare
		/// equal by target and method.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			if (project != null) {
				project.CommandAdded -= new CommandStack.ExecutedEventHandler(project_CommandAdded);
				project.CommandUndone -= new CommandStack.ExecutedEventHandler(project_CommandUndone);
				project.CommandRedone -= new CommandStack.ExecutedEventHandler(project_CommandRedone);
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// FixedRows = 1 creates the header row that the index checks elsewhere depend on. Cells
		/// are edited on double click, and the Load and Activated handlers are wired here.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			ComponentResourceManager resources = new ComponentResourceManager(typeof(ElementBrowserForm));
			this.elementContextMenuStrip = new ContextMenuStrip(this.components);
			this.openDiagramToolStripMenuItem = new ToolStripMenuItem();
			this.diagramMenu = new DiagramMenu();
			this.toolStripMenuItem1 = new ToolStripSeparator();
			this.renameToolStripMenuItem = new ToolStripMenuItem();
			this.deleteToolStripMenuItem = new ToolStripMenuItem();
			this.propertiesToolStripMenuItem = new ToolStripMenuItem();
			this.splitContainer1 = new SplitContainer();
			this.elementGrid = new FastGrid();
			this.relationsPanel = new ElementBrowser.RelationsPanel();
			this.mainToolStrip = new ToolStrip();
			this.findToolStripLabel = new ToolStripLabel();
			this.filterTextBox = new ToolStripTextBox();
			this.toolStripSeparator1 = new ToolStripSeparator();
			this.repositoriesToolStripLabel = new ToolStripLabel();
			this.projectRepositoryToolStripButton = new ToolStripButton();
			this.modelRepositoriesToolStripButton = new ToolStripButton();
			this.diagramRepositoriesToolStripButton = new ToolStripButton();
			this.toolStripSeparator2 = new ToolStripSeparator();
			this.exportToolStripButton = new ToolStripButton();
			this.elementContextMenuStrip.SuspendLayout();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			this.mainToolStrip.SuspendLayout();
			this.SuspendLayout();
			// 
			// elementContextMenuStrip
			// 
			this.elementContextMenuStrip.Items.AddRange(new ToolStripItem[] {
				this.openDiagramToolStripMenuItem,
				this.toolStripMenuItem1,
				this.renameToolStripMenuItem,
				this.deleteToolStripMenuItem,
				this.propertiesToolStripMenuItem});
			this.elementContextMenuStrip.Name = "elementContextMenuStrip";
			this.elementContextMenuStrip.Size = new Size(152, 98);
			// 
			// openDiagramToolStripMenuItem
			// 
			this.openDiagramToolStripMenuItem.DropDown = this.diagramMenu;
			this.openDiagramToolStripMenuItem.Name = "openDiagramToolStripMenuItem";
			this.openDiagramToolStripMenuItem.Size = new Size(151, 22);
			this.openDiagramToolStripMenuItem.Text = "Open Diagram";
			// 
			// diagramMenu
			// 
			this.diagramMenu.AutoSize = false;
			this.diagramMenu.LayoutStyle = ToolStripLayoutStyle.Flow;
			this.diagramMenu.MinimumSize = new Size(450, 350);
			this.diagramMenu.Name = "diagramMenu";
			this.diagramMenu.OwnerItem = this.openDiagramToolStripMenuItem;
			this.diagramMenu.Size = new Size(450, 350);
			this.diagramMenu.Opening += new CancelEventHandler(this.diagramMenu_Opening);
			// 
			// toolStripMenuItem1
			// 
			this.toolStripMenuItem1.Name = "toolStripMenuItem1";
			this.toolStripMenuItem1.Size = new Size(148, 6);
			// 
			// renameToolStripMenuItem
			// 
			this.renameToolStripMenuItem.Name = "renameToolStripMenuItem";
			this.renameToolStripMenuItem.Size = new Size(151, 22);
			this.renameToolStripMenuItem.Text = "Rename";
			this.renameToolStripMenuItem.Click += new EventHandler(this.renameToolStripMenuItem_Click);
			// 
			// deleteToolStripMenuItem
			// 
			this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
			this.deleteToolStripMenuItem.Size = new Size(151, 22);
			this.deleteToolStripMenuItem.Text = "Delete";
			this.deleteToolStripMenuItem.Click += new EventHandler(this.deleteToolStripMenuItem_Click);
			// 
			// propertiesToolStripMenuItem
			// 
			this.propertiesToolStripMenuItem.Name = "propertiesToolStripMenuItem";
			this.propertiesToolStripMenuItem.Size = new Size(151, 22);
			this.propertiesToolStripMenuItem.Text = "Properties";
			this.propertiesToolStripMenuItem.Click += new EventHandler(this.propertiesToolStripMenuItem_Click);
			// 
			// splitContainer1
			// 
			this.splitContainer1.Dock = DockStyle.Fill;
			this.splitContainer1.Location = new Point(0, 25);
			this.splitContainer1.Name = "splitContainer1";
			this.splitContainer1.Panel1.Controls.Add(this.elementGrid);
			this.splitContainer1.Panel2.Controls.Add(this.relationsPanel);
			this.splitContainer1.Size = new Size(654, 481);
			this.splitContainer1.SplitterDistance = 412;
			this.splitContainer1.TabIndex = 2;
			// 
			// elementGrid
			// 
			this.elementGrid.AllowAddNewRow = false;
			this.elementGrid.AllowColumnDrag = false;
			this.elementGrid.AllowMultiSelect = false;
			this.elementGrid.AllowRowDrag = false;
			this.elementGrid.AllowSort = true;
			this.elementGrid.BackColor = SystemColors.Window;
			this.elementGrid.CurrentColumnIndex = 0;
			this.elementGrid.CurrentRowIndex = 1;
			this.elementGrid.Dock = DockStyle.Fill;
			this.elementGrid.EditStyle = EditStyle.OnDoubleClick;
			this.elementGrid.FixedCellEditStyle = EditStyle.Disabled;
			this.elementGrid.FixedColumns = 0;
			this.elementGrid.FixedRows = 1;
			this.elementGrid.Location = new Point(0, 0);
			this.elementGrid.Name = "elementGrid";
			this.elementGrid.OffsetX = 0;
			this.elementGrid.OffsetY = 0;
			this.elementGrid.Size = new Size(412, 481);
			this.elementGrid.TabIndex = 0;
			this.elementGrid.VerticalTextInColumns = false;
			this.elementGrid.Zoom = 1f;
			this.elementGrid.CurrentRowChanged += new EventHandler(this.elementGrid_CurrentRowChanged);
			this.elementGrid.CellEdited += new FastGrid.CellEditedEventHandler(this.elementGrid_CellEdited);
			this.elementGrid.MouseUp += new MouseEventHandler(this.elementGrid_MouseUp);
			// 
			// relationsPanel
			// 
			this.relationsPanel.AutoScroll = true;
			this.relationsPanel.Dock = DockStyle.Fill;
			this.relationsPanel.Location = new Point(0, 0);
			this.relationsPanel.Name = "relationsPanel";
			this.relationsPanel.Size = new Size(238, 481);
			this.relationsPanel.TabIndex = 1;
			// 
			// mainToolStrip
			// 
			this.mainToolStrip.Items.AddRange(new ToolStripItem[] {
				this.findToolStripLabel,
				this.filterTextBox,
				this.toolStripSeparator1,
				this.repositoriesToolStripLabel,
				this.projectRepositoryToolStripButton,
				this.modelRepositoriesToolStripButton,
				this.diagramRepositoriesToolStripButton,
				this.toolStripSeparator2,
				this.exportToolStripButton});
			this.mainToolStrip.Location = new Point(0, 0);
			this.mainToolStrip.Name = "mainToolStrip";
			this.mainToolStrip.Size = new Size(654, 25);
			this.mainToolStrip.TabIndex = 4;
			this.mainToolStrip.Text = "toolStrip1";
			// 
			// findToolStripLabel
			// 
			this.findToolStripLabel.Image = Resources.Search;
			this.findToolStripLabel.Name = "findToolStripLabel";
			this.findToolStripLabel.Size = new Size(16, 22);
			// 
			// filterTextBox
			// 
			this.filterTextBox.Name = "filterTextBox";
			this.filterTextBox.Size = new Size(150, 25);
			this.filterTextBox.TextChanged += new EventHandler(this.filterTextBox_TextChanged);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new Size(6, 25);
			// 
			// repositoriesToolStripLabel
			// 
			this.repositoriesToolStripLabel.Name = "repositoriesToolStripLabel";
			this.repositoriesToolStripLabel.Size = new Size(74, 22);
			this.repositoriesToolStripLabel.Text = "Repositories:";
			// 
			// projectRepositoryToolStripButton
			// 
			this.projectRepositoryToolStripButton.Checked = true;
			this.projectRepositoryToolStripButton.CheckOnClick = true;
			this.projectRepositoryToolStripButton.CheckState = CheckState.Checked;
			this.projectRepositoryToolStripButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.projectRepositoryToolStripButton.Image = Resources.Project16;
			this.projectRepositoryToolStripButton.ImageTransparentColor = Color.Magenta;
			this.projectRepositoryToolStripButton.Name = "projectRepositoryToolStripButton";
			this.projectRepositoryToolStripButton.Size = new Size(23, 22);
			this.projectRepositoryToolStripButton.Text = "Project";
			this.projectRepositoryToolStripButton.Click += new EventHandler(this.projectRepositoryToolStripButton_Click);
			// 
			// modelRepositoriesToolStripButton
			// 
			this.modelRepositoriesToolStripButton.Checked = true;
			this.modelRepositoriesToolStripButton.CheckOnClick = true;
			this.modelRepositoriesToolStripButton.CheckState = CheckState.Checked;
			this.modelRepositoriesToolStripButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.modelRepositoriesToolStripButton.Image = Resources.Model16;
			this.modelRepositoriesToolStripButton.ImageTransparentColor = Color.Magenta;
			this.modelRepositoriesToolStripButton.Name = "modelRepositoriesToolStripButton";
			this.modelRepositoriesToolStripButton.Size = new Size(23, 22);
			this.modelRepositoriesToolStripButton.Text = "Model";
			this.modelRepositoriesToolStripButton.Click += new EventHandler(this.modelRepositoriesToolStripButton_Click);
			// 
			// diagramRepositoriesToolStripButton
			// 
			this.diagramRepositoriesToolStripButton.Checked = true;
			this.diagramRepositoriesToolStripButton.CheckOnClick = true;
			this.diagramRepositoriesToolStripButton.CheckState = CheckState.Checked;
			this.diagramRepositoriesToolStripButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.diagramRepositoriesToolStripButton.Image = Resources.Diagram16;
			this.diagramRepositoriesToolStripButton.ImageTransparentColor = Color.Magenta;
			this.diagramRepositoriesToolStripButton.Name = "diagramRepositoriesToolStripButton";
			this.diagramRepositoriesToolStripButton.Size = new Size(23, 22);
			this.diagramRepositoriesToolStripButton.Text = "Diagram";
			this.diagramRepositoriesToolStripButton.Click += new EventHandler(this.diagramRepositoriesToolStripButton_Click);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new Size(6, 25);
			// 
			// exportToolStripButton
			// 
			this.exportToolStripButton.Image = Resources.Save;
			this.exportToolStripButton.ImageTransparentColor = Color.Magenta;
			this.exportToolStripButton.Name = "exportToolStripButton";
			this.exportToolStripButton.Size = new Size(60, 22);
			this.exportToolStripButton.Text = "Export";
			this.exportToolStripButton.Click += new EventHandler(this.exportToolStripButton_Click);
			// 
			// ElementBrowserForm
			// 
			this.AutoScaleMode = AutoScaleMode.None;
			this.ClientSize = new Size(654, 506);
			this.Controls.Add(this.splitContainer1);
			this.Controls.Add(this.mainToolStrip);
			this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
			this.Name = "ElementBrowserForm";
			this.Text = "ElementBrowser";
			this.Activated += new EventHandler(this.ElementBrowserForm_Activated);
			this.Load += new EventHandler(this.ElementBrowserForm_Load);
			this.elementContextMenuStrip.ResumeLayout(false);
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel2.ResumeLayout(false);
			this.splitContainer1.ResumeLayout(false);
			this.mainToolStrip.ResumeLayout(false);
			this.mainToolStrip.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
