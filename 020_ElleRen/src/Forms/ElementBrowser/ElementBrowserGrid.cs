/*
 * Shows a list of model elements in a grid, one row per element, and turns the user's edits and
 * context-menu choices into commands on the current project. BindData clears and refills the rows,
 * colours each row by whether its element is used or deleted, and sizes the columns. Every handler
 * finds its element through the "Item" cell of the current row, which holds the IModelElement
 * itself. Rename and custom-ID edits come back through CellEdited as commands that run on Project.
 * MainForm must be set before any of these run, because Project is read through it.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using GarreTix.Controls;
using GarreTix.Controls.FastGrid;
using GarreTix.Localization;

using ElleRen.Controls.DiagramMenu;
using ElleRen.Core;
using ElleRen.Core.ChangeTracking;
using ElleRen.Core.Commands;
using ElleRen.Core.Commands.Renaming;
using ElleRen.Core.MetaModel;
using ElleRen.Core.Projecting;
using ElleRen.Dialogs.Properties;
using ElleRen.Lists;
using ElleRen.Properties;


namespace ElleRen.Forms.ElementBrowser
{
    public class ElementBrowserGrid : FastGrid, ILocalizable
    {
        /// <summary>
        /// Must be assigned before Project is read; Project dereferences it with no null check.
        /// </summary>
        private MainForm mainForm;

        /// <summary>
        /// Built once in InitializeStyles and shared by every row that needs them.
        /// </summary>
        private GridStyle unusedStyle;
        private GridStyle removedStyle;
        private GridStyle unusedRemovedStyle;

        private GridColumn idColumn;
        private GridColumn elementIconColumn;
        private GridColumn itemColumn;
        private GridColumn iconColumn;
        private GridColumn repositoryColumn;
        private GridColumn nameColumn;
        private GridColumn customIDColumn;
        private GridColumn typeColumn;
        private System.Windows.Forms.ContextMenuStrip elementContextMenuStrip;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ToolStripMenuItem openDiagramToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem renameToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deleteToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem propertiesToolStripMenuItem;

        private DiagramMenu diagramMenu;
        private GridColumn systemTypeColumn;

        #region Properties

        /// <summary>
        /// Throws if MainForm has not been set yet.
        /// </summary>
        public Project Project { get { return MainForm.Project; } }

        public MainForm MainForm { get { return mainForm; } set { mainForm = value; } }

        public GridColumn IdColumn { get { return idColumn; } }
        public GridColumn ElementIconColumn { get { return elementIconColumn; } }
        public GridColumn ItemColumn { get { return itemColumn; } }
        public GridColumn IconColumn { get { return iconColumn; } }
        public GridColumn RepositoryColumn { get { return repositoryColumn; } }
        public GridColumn NameColumn { get { return nameColumn; } }
        public GridColumn CustomIDColumn { get { return customIDColumn; } }
        public GridColumn TypeColumn { get { return typeColumn; } }
        public GridColumn SystemTypeColumn { get { return systemTypeColumn; } }

        /// <summary>
        /// Reads the "Item" cell of the current row; yields null when that cell holds anything
        /// other than an IModelElement.
        /// </summary>
        public IModelElement SelectedElement
        {
            get
            {
                var current = this.CurrentRowIndex;

                // Get the row, the cell, and return the value
                return this.Data.GetCell("Item", current).Value as IModelElement;
            }
        }

        #endregion
        
        /// <summary>
        /// Icons for the visibility column, chosen in GetIcon from the element's ProjectVisibility.
        /// </summary>
        private System.Drawing.Image projectIcon = Resources.Project16;
        private System.Drawing.Image modelIcon = Resources.Model16;
        private System.Drawing.Image diagramIcon = Resources.Diagram16;

        public ElementBrowserGrid()
        {
            InitializeComponent();

            // Get the styles set up
            this.InitializeStyles();

            // Grid initialization
            this.InitializeGrid();

            // Set the renderer on the context menus
            this.elementContextMenuStrip.Renderer = ApplicationDefaults.DefaultToolStripRenderer;

            // Without the full version, rename and delete leave the menu and names become
            // read-only; the CID column stays editable.
            if (!ApplicationInfo.IsAvailableFeature(ApplicationFeature.FullVersion))
            {
                this.elementContextMenuStrip.Items.Remove(this.deleteToolStripMenuItem);
                this.elementContextMenuStrip.Items.Remove(this.renameToolStripMenuItem);
                this.nameColumn.IsEditable = false;
            }
        }

        private void InitializeStyles()
        {
            this.unusedStyle = new GridStyle();
            // Alpha 40 of 255 gives a light red tint that keeps the text readable.
            this.unusedStyle.BackgroundColor = System.Drawing.Color.FromArgb(40, System.Drawing.Color.Red);

            this.removedStyle = new GridStyle();
            // The strikeout font is derived from the grid's font as it is at construction time.
            this.removedStyle.Font = new System.Drawing.Font(this.Font, System.Drawing.FontStyle.Strikeout);

            this.unusedRemovedStyle = new GridStyle();
            this.unusedRemovedStyle.BackgroundColor = System.Drawing.Color.FromArgb(40, System.Drawing.Color.Red);
            // Reuses the same Font object as removedStyle, so deleted rows look the same whether
            // used or not.
            this.unusedRemovedStyle.Font = this.removedStyle.Font;
        }

        /// <summary>
        /// The first call builds the header row and all columns; later calls only drop the data
        /// rows and keep the header and columns.
        /// </summary>
        private void InitializeGrid()
        {
            // Only do this the first time!
            if (!this.Data.HasColumn("ID"))
            {
                var localized = Localizer.Instance.GetSpecializedLocalizer(LocalizedFormName, "Form");
                // One shared gray style for the CID, Type, SystemType and Repository columns.
                var readOnlyGrayStyle = new GridStyle() { ForeColor = System.Drawing.Color.FromArgb(80, 80, 80) };

                // Get rid of default rows
                this.Clear();

                // Add the header row
                this.AddRow(false);

                // The columns are added in the order BindData passes values to AddRow: ID,
                // ElementIcon, Name, CID, Type, SystemType, Icon, Repository, Item.
                this.idColumn = new GridColumn(this.Data, "ID", "ID", false);
                this.AddColumn(this.idColumn);
                this.elementIconColumn = this.AddColumn("ElementIcon", "", 20);
                this.nameColumn = this.AddColumn("Name", localized.Get("Name", true));
                this.nameColumn.IsEditable = true;
                this.customIDColumn = this.AddColumn("CID", localized.Get("ID", true));
                this.customIDColumn.Style = readOnlyGrayStyle;
                // Editable even though it is styled like the read-only columns; its edits become
                // SetCustomIDCommand.
                this.customIDColumn.IsEditable = true;
                this.typeColumn = this.AddColumn("Type", localized.Get("Type", true));
                this.typeColumn.Style = readOnlyGrayStyle;
                this.systemTypeColumn = this.AddColumn("SystemType", localized.Get("SystemType", true));
                this.systemTypeColumn.Style = readOnlyGrayStyle;
                this.iconColumn = this.AddColumn("Icon", "", 20);
                this.repositoryColumn = this.AddColumn("Repository", localized.Get("Repository", true));
                this.repositoryColumn.Style = readOnlyGrayStyle;
                // Holds the element object itself; every handler looks the element up through this
                // column by the name "Item".
                this.itemColumn = new GridColumn(this.Data, "Item", "", false);
                this.AddColumn(this.itemColumn);
            }
            else
            {
                this.ClearNonFixedRows();
            }
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.elementContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.openDiagramToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.diagramMenu = new DiagramMenu();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.renameToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.propertiesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.elementContextMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // elementContextMenuStrip
            // 
            this.elementContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openDiagramToolStripMenuItem,
            this.toolStripMenuItem1,
            this.renameToolStripMenuItem,
            this.deleteToolStripMenuItem,
            this.propertiesToolStripMenuItem});
            this.elementContextMenuStrip.Name = "elementContextMenuStrip";
            this.elementContextMenuStrip.Size = new System.Drawing.Size(153, 120);
            // 
            // openDiagramToolStripMenuItem
            // 
            this.openDiagramToolStripMenuItem.DropDown = this.diagramMenu;
            this.openDiagramToolStripMenuItem.Name = "openDiagramToolStripMenuItem";
            this.openDiagramToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.openDiagramToolStripMenuItem.Text = "Open Diagram";
            this.openDiagramToolStripMenuItem.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.openDiagramToolStripMenuItem_DropDownItemClicked);
            // 
            // diagramMenu
            // 
            this.diagramMenu.AutoSize = false;
            this.diagramMenu.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
            this.diagramMenu.MinimumSize = new System.Drawing.Size(450, 350);
            this.diagramMenu.Name = "diagramMenu";
            this.diagramMenu.OwnerItem = this.openDiagramToolStripMenuItem;
            this.diagramMenu.Size = new System.Drawing.Size(450, 350);
            this.diagramMenu.Opening += new System.ComponentModel.CancelEventHandler(this.diagramMenu_Opening);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(149, 6);
            // 
            // renameToolStripMenuItem
            // 
            this.renameToolStripMenuItem.Name = "renameToolStripMenuItem";
            this.renameToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.renameToolStripMenuItem.Text = "Rename";
            this.renameToolStripMenuItem.Click += new System.EventHandler(this.renameToolStripMenuItem_Click);
            // 
            // deleteToolStripMenuItem
            // 
            this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
            this.deleteToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.deleteToolStripMenuItem.Text = "Delete";
            this.deleteToolStripMenuItem.Click += new System.EventHandler(this.deleteToolStripMenuItem_Click);
            // 
            // propertiesToolStripMenuItem
            // 
            this.propertiesToolStripMenuItem.Name = "propertiesToolStripMenuItem";
            this.propertiesToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.propertiesToolStripMenuItem.Text = "Properties";
            this.propertiesToolStripMenuItem.Click += new System.EventHandler(this.propertiesToolStripMenuItem_Click);
            // 
            // ElementBrowserGrid
            // 
            this.Name = "ElementBrowserGrid";
            this.CellEdited += new FastGrid.CellEditedEventHandler(this.ElementBrowserGrid_CellEdited);
            this.elementContextMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Uses the current row, not a row taken from the event. A null new value becomes an empty
        /// string, and edits in any other column are ignored.
        /// </summary>
        private void ElementBrowserGrid_CellEdited(object sender, CellEditedEventArgs e)
        {
            var cell = this.Data.GetCell("Item", this.CurrentRowIndex);
            if (cell != null)
            {
                var item = cell.Value as IModelElement;
                if (item != null)
                {
                    if (e.ColumnIndex == this.nameColumn.Index)
                    {
                        var renameCommand = new RenameCommand(item, (e.NewValue ?? "").ToString());
                        // The change runs as a command on the project and is not written into the
                        // element directly.
                        this.Project.Execute(renameCommand);
                    }
                    else if (e.ColumnIndex == this.customIDColumn.Index)
                    {
                        var setIDCommand = new SetCustomIDCommand(item, (e.NewValue ?? "").ToString());
                        this.Project.Execute(setIDCommand);
                    }
                }
            }
        }

        /// <summary>
        /// Elements whose visibility is not Project, Model or Diagram get no icon (null).
        /// </summary>
        private System.Drawing.Image GetIcon(IModelElement item)
        {
            switch (item.ProjectVisibility)
            {
                case ElementProjectVisibility.Project:
                    return this.projectIcon;
                case ElementProjectVisibility.Model:
                    return this.modelIcon;
                case ElementProjectVisibility.Diagram:
                    return this.diagramIcon;
                default:
                    return null;
            }
        }
        
        #region Methods

        /// <summary>
        /// Each call rebuilds the grid from scratch through InitializeGrid. Null entries are
        /// skipped, and BeginUpdate/EndUpdate wrap all row additions.
        /// </summary>
        public void BindData(IList<IModelElement> elements)
        {
            this.InitializeGrid();

            this.BeginUpdate();

            foreach (var item in elements)
            {
                if (item != null)
                {
                    var image = this.GetIcon(item);

                    System.Drawing.Image itemIcon = null;

                    // The element icon is looked up by the short name of the element's runtime
                    // class.
                    var name = item.GetType().Name;
                    itemIcon = ProjectTreeIcons.ImageList.GetImage(name);

                    // The Type column shows the metamodel type name, while SystemType shows
                    // item.TypeName.
                    var elementType = MetaModel.Instance.GetElementType(item);
                    var typeName = elementType.Name;

                    var row = this.AddRow(item.Uid, itemIcon, item.Name, item.CustomID, typeName, item.TypeName, image, GetRepositoryName(item.Repository), item);

                    this.SetRowStyle(row, item);
                }
            }

            // Auto-sizing runs first so the width check below sees the natural name width.
            this.AutoSizeColumns();

            // If the name column is wider than 300, cut it down to half of the grid
            // This helps the user when it comes to the readablilty of the grid
            if (this.nameColumn.Width > 300)
            {
                // We use the zoom because the basic width is in 100 of the width
                this.nameColumn.BasicWidth = (int)((this.Width / 2) / this.Zoom);
            }

            this.EndUpdate();
        }

        /// <summary>
        /// Unused and deleted gets the red-and-strikeout style, unused gets red, and used but
        /// deleted gets strikeout. A used element that is not deleted is left with the row's
        /// default style.
        /// </summary>
        private void SetRowStyle(GridRow row, IModelElement element)
        {
            if (!element.IsUsed)
            {
                if (element.ChangeTrackingState == ChangeTrackingState.Deleted)
                {
                    row.Style = unusedRemovedStyle;
                }
                else
                {
                    row.Style = unusedStyle;
                }
            }
            else
            {
                if (element.ChangeTrackingState == ChangeTrackingState.Deleted)
                {
                    row.Style = removedStyle;
                }
            }
        }
        
        #endregion
        
        /// <summary>
        /// Throws if there is no current row or its ID cell value is null.
        /// </summary>
        public string GetSelectedID()
        {
            return this.CurrentRow.GetCell(this.idColumn).Value.ToString();
        }

        public IModelElement GetSelectedModelElement()
        {
            return this.CurrentRow.GetCell(this.itemColumn).Value as IModelElement;
        }

        /// <summary>
        /// The match is a case-insensitive substring test on the name or the custom ID. An empty
        /// filter shows every row, and a null filter throws.
        /// </summary>
        public void ApplyNameFilter(string nameFilter)
        {
            nameFilter = nameFilter.ToLower();

            // Starts at 1 so the header row added in InitializeGrid is never hidden.
            for (int i = 1; i < this.Data.Rows.Count; i++)
            {
                var name = this.Data.GetCell("Name", i).Value.ToString().ToLower();
                var customID = this.Data.GetCell(this.customIDColumn, i).Value.ToString().ToLower();

                // If it contains the name, we show it
                if (name.Contains(nameFilter) || customID.Contains(nameFilter))
                {
                    this.Data.Rows[i].Visible = true;
                }
                else
                {
                    this.Data.Rows[i].Visible = false;
                }
            }

            // Needed after changing row visibility so the grid lays out the remaining rows again.
            this.Data.UpdateLayout();
        }

        /// <summary>
        /// Elements with no repository show an empty Repository cell.
        /// </summary>
        private string GetRepositoryName(IElementRepository elementRepository)
        {
            if (elementRepository == null)
            {
                return "";
            }
            return elementRepository.Name;
        }

        protected override void OnMouseUp(System.Windows.Forms.MouseEventArgs e)
        {
            base.OnMouseUp(e);
            
            // The menu opens only when the current row holds an element, so right-clicking the
            // header row does nothing.
            if (e.Button == System.Windows.Forms.MouseButtons.Right && this.IsAnyElementSelected())
            {
                this.elementContextMenuStrip.Show(this, e.X, e.Y);
            }
        }

        private bool IsAnyElementSelected()
        {
            var cell = this.Data.GetCell("Item", this.CurrentRowIndex);
            return cell != null && cell.Value is IModelElement;
        }

        /// <summary>
        /// Finds the element again by its ID string across all repositories and lists the distinct
        /// diagrams that contain its concrete elements. When no ModelElement is found, the menu
        /// keeps its earlier MainForm and Diagrams.
        /// </summary>
        private void diagramMenu_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            var element = this.Project.FindModelElementInAllRepositories(this.GetSelectedID()) as ModelElement;

            if (element != null)
            {
                var diagrams = element.ConcreteElements
                    .Where(x => x.ParentDiagram != null)
                    .Select(x => x.ParentDiagram).Distinct().ToList();

                this.diagramMenu.MainForm = this.MainForm;
                this.diagramMenu.Diagrams = diagrams;
            }
        }

        /// <summary>
        /// Moves the cursor to the Name column and starts editing; the committed text comes back
        /// through ElementBrowserGrid_CellEdited, which issues RenameCommand.
        /// </summary>
        private void renameToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.CurrentColumnIndex = this.Data.GetColumn("Name").Index;
            this.BeginEditing();
        }

        /// <summary>
        /// Only ModelElement instances are deleted, each wrapped in a one-item list; the false flag
        /// is passed unchanged to the command.
        /// </summary>
        private void deleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // First we need to get the element that we are removing
            var index = this.CurrentRowIndex;

            var cell = this.Data.GetCell("Item", index);
            if (cell != null)
            {
                var element = cell.Value as ModelElement;
                if (element != null)
                {
                    var deleteCommand = new DeleteFromProjectCommand(new List<IModelElement>() { element }, this.Project, false);
                    this.Project.Execute(deleteCommand);
                }
            }
        }

        /// <summary>
        /// Opens a modal properties dialog owned by this grid, and only for ModelElement instances.
        /// </summary>
        private void propertiesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var cell = this.Data.GetCell("Item", this.CurrentRowIndex);
            if (cell != null)
            {
                var element = cell.Value as ModelElement;
                if (element != null)
                {
                    var frm = new ItemPropertiesForm(this.Project, element);
                    
                    frm.ShowDialog(this);
                }
            }
        }

        #region ILocalizable Members

        /// <summary>
        /// Localizes the context-menu texts by key; the column headers are localized separately in
        /// InitializeGrid.
        /// </summary>
        public SpecializedLocalizer ApplyLocalization()
        {
            var localized = Localizer.Instance.GetFormLocalizer(this);

            localized.Localize("OpenDiagram", this.openDiagramToolStripMenuItem);
            localized.Localize("Rename", this.renameToolStripMenuItem);
            localized.Localize("Delete", this.deleteToolStripMenuItem);
            localized.Localize("Properties", this.propertiesToolStripMenuItem);

            return localized;
        }

        /// <summary>
        /// Also names the localizer that InitializeGrid uses for the column header texts.
        /// </summary>
        public string LocalizedFormName
        {
            get { return "ElementBrowserForm"; }
        }

        #endregion

        /// <summary>
        /// Closes the parent context menu once a diagram has been picked from the drop-down.
        /// </summary>
        private void openDiagramToolStripMenuItem_DropDownItemClicked(object sender, System.Windows.Forms.ToolStripItemClickedEventArgs e)
        {
            this.elementContextMenuStrip.Close();
        }
    }
}
