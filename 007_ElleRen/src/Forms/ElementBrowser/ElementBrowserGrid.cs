/*
 * Shows a set of model elements in a grid, one row per element, with fixed columns for icon, name,
 * custom ID, type, usage, change status, repository and external flag, plus one extra column per
 * column of the current report. BindData builds the columns through InitializeGrid, fills the
 * rows, applies the report filter and records which rows that filter hid. ApplyNameFilter later
 * combines a text match with that record. Custom column values start as LazyEvaluation objects
 * that a background worker evaluates in batches of 100, each finished batch starting the next.
 * Edits, deletes and diagram insertions all go through Project.Execute as commands.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GarreTix.Common.Commands;
using GarreTix.Common.Gui.Rendering;
using GarreTix.Controls;
using GarreTix.Controls.BetterToolbars.Menu;
using GarreTix.Controls.BetterToolbars.Model;
using GarreTix.Controls.FastGrid;
using GarreTix.Localization;
using ElleRen.Actions;
using ElleRen.Core;
using ElleRen.Core.ChangeTracking;
using ElleRen.Core.Commands.Renaming;
using ElleRen.Core.Diagramming;
using ElleRen.Core.Diagramming.Tools.Settings;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Commands;
using ElleRen.Core.Filters;
using ElleRen.Core.Icons;
using ElleRen.Core.MetaModel;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Reports;
using ColumnDefinition = ElleRen.Core.Projecting.Reports.ColumnDefinition;
using ElleRen.Core.Properties;
using ElleRen.DiagramControl;
using ElleRen.Dialogs.Properties;
using ElleRen.Properties;
using ElleRen.Svg;
using ElleRen.Controls.DiagramMenu;
using ElleRen.Resources.Properties;
using ElleRen.Controls;
using ElleRen.Core.Projecting.DynamicData;
using DiagramEventArgs = ElleRen.Controls.DiagramMenu.DiagramEventArgs;
using ApplicationRenderer = GarreTix.Common.Gui.Rendering.ApplicationRenderer;

namespace ElleRen.Forms.ElementBrowser
{
    /// <summary>
    /// Grid control of the element browser; MainForm must be set before any member that reads
    /// Project, because Project reads it through MainForm.
    /// </summary>
    public class ElementBrowserGrid : FastGrid, ILocalizable
    {
        #region Private member variables

        private MainForm mainForm;
        private Image projectIcon;
        private Image modelIcon;
        private Image diagramIcon;
        private string separatelyPlacedElementText;
        private string referencedElementText;
        private string unreferencedElementText;
        private string addedChangeStatusText;
        private string removedChangeStatusText;
        private string unchangedChangeStatusText;
        private string changedChangeStatusText;
        /// <summary>
        /// Row styles chosen by SetRowStyle; the removed variants reuse the strikeout font of
        /// removedStyle.
        /// </summary>
        private GridStyle unreferencedStyle;
        private GridStyle unusedOnDiagramStyle;
        private GridStyle removedStyle;
        private GridStyle removedUnusedOnDiagramStyle;
        private GridStyle removedUnreferencedStyle;
        private GridColumn idColumn;
        private GridColumn elementIconColumn;
        private GridColumn itemColumn;
        private GridColumn iconColumn;
        private GridColumn repositoryColumn;
        private GridColumn nameColumn;
        private GridColumn customIDColumn;
        private GridColumn typeColumn;
        private GridColumn systemTypeColumn;
        private GridColumn usageColumn;
        private GridColumn changeStatusColumn;
        private GridColumn isExternalColumn;
        /// <summary>
        /// Indices into Data.Rows of the rows that the report filter hid during the last BindData,
        /// so that ApplyNameFilter never shows them again.
        /// </summary>
        private HashSet<int> filteredRows = new HashSet<int>();
        /// <summary>
        /// Starts as an empty report, so BindData and InitializeGrid can read its Columns and
        /// Filter without a null check when no report was assigned.
        /// </summary>
        private Report report = new Report();
        /// <summary>
        /// Evaluations still waiting to run; BindData appends to it and the background worker
        /// removes each batch it has finished.
        /// </summary>
        private List<LazyEvaluation> evaluations = new List<LazyEvaluation>();

        private IContainer components;
        private DiagramMenu diagramMenu;
        private BackgroundWorker evaluationBackgroundWorker;
        private BetterContextMenu elementContextMenu;
        private Item openDiagramToolStripMenuItem;
        private Item renameToolStripMenuItem;
        private Item deleteToolStripMenuItem;
        private Item propertiesToolStripMenuItem;
        private Item createNestedDiagramToolStripMenuItem;
        private Item insertToDiagramToolStripMenuItem;

        #endregion Private member variables

        /// <summary>
        /// Reads through MainForm, so it throws while MainForm is unset.
        /// </summary>
        public Project Project
        {
            get { return MainForm.Project; }
        }

        #region Public properties
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public MainForm MainForm
        {
            get { return mainForm; }
            set { mainForm = value; }
        }

        public GridColumn IdColumn
        {
            get { return idColumn; }
        }

        public GridColumn ElementIconColumn
        {
            get { return elementIconColumn; }
        }

        public GridColumn ItemColumn
        {
            get { return itemColumn; }
        }

        public GridColumn IconColumn
        {
            get { return iconColumn; }
        }

        public GridColumn RepositoryColumn
        {
            get { return repositoryColumn; }
        }

        public GridColumn NameColumn
        {
            get { return nameColumn; }
        }

        public GridColumn CustomIDColumn
        {
            get { return customIDColumn; }
        }

        public GridColumn TypeColumn
        {
            get { return typeColumn; }
        }

        public GridColumn SystemTypeColumn
        {
            get { return systemTypeColumn; }
        }

        public GridColumn UsageColumn
        {
            get { return usageColumn; }
        }

        public GridColumn ChangeStatusColumn
        {
            get { return changeStatusColumn; }
        }

        public GridColumn IsExternalColumn
        {
            get { return isExternalColumn; }
        }

        /// <summary>
        /// Setting a new report clears the grid; InitializeGrid rebuilds its columns, including one
        /// per report column, only when the grid has no ID column.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Report Report
        {
            get { return report; }
            set 
            {
                report = value;
                Clear();
            }
        }

        /// <summary>
        /// Grid columns created for the report's column definitions; each carries its
        /// ColumnDefinition in Tag, which BindData and the column resize and order handlers read
        /// back.
        /// </summary>
        private List<GridColumn> customColumns = new List<GridColumn>();

        /// <summary>
        /// Checked by OnKeyDown, so the Delete key only deletes elements when this is true; the
        /// context menu Delete item does not check it.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool AllowDeleteElements { get; internal set; }

        /// <summary>
        /// Reads the hidden item column of the current row; returns null when there is no current
        /// row (index -1) or the cell holds no model element.
        /// </summary>
        public IModelElement SelectedElement
        {
            get
            {
                int i = CurrentRowIndex;
                if (i < 0) return null;
                GridCell cell = Data.GetCell(itemColumn.Name, i);
                return cell.Value as IModelElement;
            }
        }

        /// <summary>
        /// Subtracts one for the row InitializeGrid adds before any element, which sits at index 0
        /// ahead of the element rows.
        /// </summary>
        public int VisibleItemsCount
        {
            get
            {
                return Data.GetVisibleRowsCount() - 1;
            }
        }

        #endregion Public properties

        #region Construction/Initialization

        /// <summary>
        /// Order matters: InitializeComponent creates diagramMenu, which InitializeContextMenu
        /// assigns as a drop-down and which the DiagramSelected subscription below needs;
        /// InitializeGrid needs nameColumn before the feature check can turn its editing off.
        /// </summary>
        public ElementBrowserGrid()
        {
            InitializeComponent();
            InitializeStyles();
            InitializeGrid();
            InitializeContextMenu();

            // Without the TemporaryModeling feature, renaming and deleting are removed from the
            // menu, and in-place name editing is turned off as well, so the CellEdited rename path
            // cannot be reached either.
            if (!ApplicationInfo.IsAvailableFeature(ApplicationFeature.TemporaryModeling)) 
            {
                elementContextMenu.Menu.RemoveItem(deleteToolStripMenuItem);
                elementContextMenu.Menu.RemoveItem(renameToolStripMenuItem);
                nameColumn.IsEditable = false;
            }

            // The same diagramMenu serves both the Open and the Insert drop-downs;
            // DiagramMenu_DiagramSelected tells them apart by diagramMenu.Tag.
            diagramMenu.DiagramSelected += new DiagramMenu.DiagramSelectedEventHandler(DiagramMenu_DiagramSelected);
        }

        /// <summary>
        /// Icons are built on load rather than in the constructor because their size depends on
        /// DefaultRowHeight and the control's DPI; until then the repository icon fields are null.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            SetIcons();
        }

        /// <summary>
        /// Builds the right-click menu; the Open and Insert items show diagramMenu as their
        /// drop-down, and each item's opening handler sets up diagramMenu for its own case.
        /// </summary>
        private void InitializeContextMenu()
        {
            elementContextMenu = new BetterContextMenu();
            elementContextMenu.Renderer = ApplicationDefaults.DefaultBetterToolbarRenderer;
            elementContextMenu.Localizer = GarreTix.Localization.Localizer.Instance.GetFormLocalizer(this);

            openDiagramToolStripMenuItem = elementContextMenu.AddItem("OpenDiagram");
            openDiagramToolStripMenuItem.GroupOpening += OpenDiagramToolStripMenuItem_DropDownOpening;
            openDiagramToolStripMenuItem.SubItemClick += OpenDiagramToolStripMenuItem_DropDownItemClicked;
            openDiagramToolStripMenuItem.DropDownControl = diagramMenu;

            elementContextMenu.AddItem(new SeparatorItem());

            insertToDiagramToolStripMenuItem = elementContextMenu.AddItem("InsertToDiagram");
            insertToDiagramToolStripMenuItem.DropDownControl = diagramMenu;
            insertToDiagramToolStripMenuItem.GroupOpening += InsertToDiagramToolStripMenuItem_DropDownOpening;

            createNestedDiagramToolStripMenuItem = elementContextMenu.AddItem("CreateNestedDiagram",createNestedDiagramToolStripMenuItem_Click);

            elementContextMenu.AddItem(new SeparatorItem());

            renameToolStripMenuItem = elementContextMenu.AddItem("Rename", RenameToolStripMenuItem_Click);
            deleteToolStripMenuItem = elementContextMenu.AddItem("Delete", DeleteToolStripMenuItem_Click);
            propertiesToolStripMenuItem = elementContextMenu.AddItem("Properties", PropertiesToolStripMenuItem_Click);
        }

        /// <summary>
        /// Renders the three repository icons at the row height, for GetRepositoryIcon to pick from
        /// per element.
        /// </summary>
        private void SetIcons()
        {
            //Here: Those are necessary to display the correct icon depending on the repository of the element.
            int size = DefaultRowHeight;
            projectIcon = SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.Project2).GetIcon(size, this);
            modelIcon = SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.DiagramFolder1).GetIcon(size, this);
            diagramIcon = SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.Diagram).GetIcon(size, this);
        }

        /// <summary>
        /// Makes the row whose Tag is the same object as mainModelElement (compared as references)
        /// the current row, and selects exactly the rows whose element is in modelElements,
        /// clearing selection on all others.
        /// </summary>
        public void SelectElements(ModelSelection mainModelElement, List<IModelElement> modelElements)
        {
            foreach (GridRow row in Data.Rows)
            {
                if (row.Tag == mainModelElement)
                    CurrentRowIndex = row.Index;
                if (modelElements.Cast<object>().Contains(row.Tag))
                {
                    row.IsSelected = true;
                }
                else
                {
                    row.IsSelected = false;
                }
            }
        }

        /// <summary>
        /// Acts only when diagramMenu.Tag holds the element list set by the Insert drop-down; the
        /// Open drop-down sets Tag to null, so choosing a diagram there adds nothing here.
        /// </summary>
        private void DiagramMenu_DiagramSelected(object sender, DiagramEventArgs e)
        {
            if (e.Diagram != null)
            {
                // Each element gets its own add commands for the chosen diagram, built with the
                // application's default tool settings.
                List<IModelElement> modelElements = diagramMenu.Tag as List<IModelElement>;
                if (modelElements != null)
                {
                    List<Command> commands = new List<Command>();
                    foreach(ModelElement modelElement in modelElements)
                    {
                        List<Command> subCommands = ElementCreationHelper.CreateAddCommands(
                            e.Diagram,
                            modelElement,
                            ApplicationToolSettings.Default,
                            null,
                            false);
                        commands.AddRange(subCommands);
                    }
                    // Wrapping all add commands in one CombinedCommand makes the whole insertion
                    // execute as a single command.
                    CombinedCommand combinedCommand = new CombinedCommand("AddElementToDiagram", commands);
                    Project.Execute(combinedCommand);
                }
            }
        }

        #endregion Construction/Initialization

        /// <summary>
        /// Unreferenced rows get a faint red background (alpha 40) and rows not placed on a diagram
        /// a half-transparent yellow (alpha 128); the removed variants add a strikeout font on top.
        /// </summary>
        private void InitializeStyles()
        {
            unreferencedStyle = new GridStyle();
            unreferencedStyle.BackgroundColor = Color.FromArgb(40, Color.Red);
            unusedOnDiagramStyle = new GridStyle();
            unusedOnDiagramStyle.BackgroundColor = Color.FromArgb(128, Color.Yellow);
            removedStyle = new GridStyle();
            // Built from the control's current Font, so the strikeout keeps the grid's font family
            // and size as they are when the styles are created.
            removedStyle.Font = new Font(Font, FontStyle.Strikeout);
            removedUnreferencedStyle = new GridStyle();
            removedUnreferencedStyle.BackgroundColor = Color.FromArgb(40, Color.Red);
            removedUnreferencedStyle.Font = removedStyle.Font;
            removedUnusedOnDiagramStyle = new GridStyle();
            removedUnusedOnDiagramStyle.BackgroundColor = Color.FromArgb(128, Color.Yellow);
            removedUnusedOnDiagramStyle.Font = removedStyle.Font;
        }

        #region Grid methods

        /// <summary>
        /// Runs at construction and again at the start of every BindData; columns are built only
        /// once, while later calls just drop the element rows.
        /// </summary>
        private void InitializeGrid()
        {
            // The ID column serves as the marker that columns already exist; once they do, the
            // report's columns are not re-read here.
            if (!Data.HasColumn("ID"))
            {
                SpecializedLocalizer localizer = GarreTix.Localization.Localizer.Instance.GetSpecializedLocalizer(LocalizedFormName, "Form");
                referencedElementText = localizer.Get("Referenced");
                unreferencedElementText = localizer.Get("Unreferenced");
                separatelyPlacedElementText = localizer.Get("SeparatelyPlaced");
                addedChangeStatusText = localizer.Get("Added");
                removedChangeStatusText = localizer.Get("Removed");
                unchangedChangeStatusText = localizer.Get("Unchanged");
                changedChangeStatusText = localizer.Get("Changed");

                GridStyle listDescriptionStyle = new GridStyle();
                listDescriptionStyle.ForeColor = ApplicationRenderer.BasicStyle.ListDescriptionForeColor;

                //create columns
                Clear();

                // This first row sits at index 0, ahead of every element row; ApplyNameFilter
                // starts at 1 and VisibleItemsCount subtracts 1 because of it.
                GridRow row = AddRow(false);
                this.idColumn = new GridColumn(Data, "ID", "ID", false);
                this.AddColumn(idColumn);
                elementIconColumn = AddColumn("ElementIcon", "", 20);
                this.nameColumn = AddColumn("Name", localizer.Get("Name"));
                nameColumn.IsEditable = true;
                this.customIDColumn = AddColumn("CID", localizer.Get("ID"));
                customIDColumn.Style = listDescriptionStyle;
                customIDColumn.IsEditable = true;
                this.typeColumn = AddColumn("Type", localizer.Get("Type"));
                typeColumn.Style = listDescriptionStyle;
                this.systemTypeColumn = AddColumn("SystemType", localizer.Get("SystemType"));
                systemTypeColumn.Style = listDescriptionStyle;
                this.usageColumn = AddColumn("Usage", localizer.Get("Usage"));
                usageColumn.Style = listDescriptionStyle;
                this.changeStatusColumn = AddColumn("ChangeStatus", localizer.Get("ChangeStatus"));
                changeStatusColumn.Style = listDescriptionStyle;
                iconColumn = AddColumn("Icon", "", 20);
                repositoryColumn = AddColumn("Repository", localizer.Get("Repository"));
                repositoryColumn.Style = listDescriptionStyle;
                isExternalColumn = AddColumn("IsExternal", localizer.Get("IsExternal"));
                isExternalColumn.EditorType = ValueEditorType.CheckBox;
                isExternalColumn.Type = typeof(bool);
                isExternalColumn.Style = listDescriptionStyle;

                // One column per report column, named after its definition; they are read-only
                // because their cells hold lazily computed values.
                customColumns.Clear();
                foreach (ColumnDefinition info in report.Columns)
                {
                    GridColumn gridColumn = AddColumn(info.Name, info.Name);
                    gridColumn.Tag = info;
                    gridColumn.IsEditable = false;
                    customColumns.Add(gridColumn);
                }

                //create hidden item column
                itemColumn = new GridColumn(Data, "Item", "", false);
                // The item column is added last, so in every row the model element is the final
                // value, after all custom columns.
                this.AddColumn(itemColumn);

            }
            else
            {
                // Reuses the existing columns and only removes rows that are not fixed, leaving
                // the row at index 0 in place.
                ClearNonFixedRows();
            }
        }
        /// <summary>
        /// Creates diagramMenu and the evaluation worker, and hooks the worker and cell edit
        /// handlers; the worker's DoWork and completion handlers form the batch loop run by
        /// RunEvaluationOfNextBatch.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.diagramMenu = new DiagramMenu();
            this.evaluationBackgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.SuspendLayout();
            // 
            // diagramMenu
            // 
            this.diagramMenu.AutoSize = false;
            this.diagramMenu.MinimumSize = new System.Drawing.Size(452, 425);
            this.diagramMenu.Name = "diagramMenu";
            this.diagramMenu.NavigateToClickedDiagram = false;
            this.diagramMenu.ShowMoreButton = false;
            this.diagramMenu.Size = new System.Drawing.Size(452, 425);
            // 
            // evaluationBackgroundWorker
            // 
            this.evaluationBackgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.evaluationBackgroundWorker_DoWork);
            this.evaluationBackgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.evaluationBackgroundWorker_RunWorkerCompleted);
            this.AllowMultiSelect = true;
            this.Name = "ElementBrowserGrid";
            this.CellEdited += new FastGrid.CellEditedEventHandler(this.ElementBrowserGrid_CellEdited);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// The element is taken from the current row, not from the event, and only the Name and CID
        /// columns lead to a command; a null new value becomes an empty string, so clearing a cell
        /// renames to "" or clears the custom ID.
        /// </summary>
        private void ElementBrowserGrid_CellEdited(object sender, CellEditedEventArgs e)
        {
            GridCell cell = Data.GetCell("Item", CurrentRowIndex);
            if (cell != null)
            {
                IModelElement modelElement = cell.Value as IModelElement;
                if (modelElement != null)
                {
                    if (e.ColumnIndex == nameColumn.Index)
                    {
                        RenameModelElementCommand command = new RenameModelElementCommand(modelElement, (e.NewValue ?? "").ToString());
                        Project.Execute(command);
                    }
                    else if (e.ColumnIndex == customIDColumn.Index)
                    {
                        SetCustomIDCommand command = new SetCustomIDCommand(modelElement, (e.NewValue ?? "").ToString());
                        Project.Execute(command);
                    }
                }
            }
        }

        /// <summary>
        /// Maps the element's project visibility to one of the icons built in SetIcons; any other
        /// visibility, or a call before OnLoad, yields null and leaves the repository icon cell
        /// empty.
        /// </summary>
        private Image GetRepositoryIcon(IModelElement item)
        {
            Image image;
            switch (item.ProjectVisibility)
            {
                case ElementProjectVisibility.Project:
                    image = projectIcon;
                    break;

                case ElementProjectVisibility.Model:
                    image = modelIcon;
                    break;

                case ElementProjectVisibility.Diagram:
                    image = diagramIcon;
                    break;

                default:
                    image = null;
                    break;
            }
            return image;
        }

        /// <summary>
        /// Rebuilds the rows for the given elements, skipping nulls; the update runs between
        /// BeginUpdate and EndUpdate, and the background evaluation of custom columns starts only
        /// after EndUpdate.
        /// </summary>
        public void BindData(IEnumerable<IModelElement> elements)
        {
            InitializeGrid();

            BeginUpdate();
            filteredRows.Clear();
            // One FilterableRow is reused for every element; its Keys are the column names in grid
            // order, so they line up by position with the row values assigned later.
            FilterableRow filterableRow = new FilterableRow();
            filterableRow.Keys = Data.Columns.Select(x => x.Name).ToList();
            foreach (IModelElement item in elements)
            {
                if (item != null)
                {
                    Image repositoryImage = GetRepositoryIcon(item);

                    //Get image
                    Image image = null;
                    string typeName = item.GetType().Name;
                    image = ProjectTreeIcons.ImageList.GetImage(typeName, (int)(DefaultRowHeight * ScaleFactor), this.DeviceDpi);
                    string systemTypeName = MetaModel.Instance.GetElementType(item).Name;
                    var rowData = new List<object>();
                    // Values are positional and must follow the column order built in
                    // InitializeGrid: ID, element icon, name, custom ID, the two type columns,
                    // usage, change status, repository icon, repository name and IsExternal.
                    rowData.AddRange(new object[] {
                            item.Uid,
                            image,
                            item.Name,
                            item.CustomID,
                            systemTypeName,
                            item.TypeName,
                            GetElementUsage(item),
                            GetChangeStatus(item),
                            repositoryImage,
                            GetRepositoryName(item.Repository),
                            item.IsExternalElement(),
                    });

                    // Custom cells hold unevaluated LazyEvaluation objects, and each is also
                    // queued in evaluations for the background worker.
                    foreach (ColumnDefinition column in report.Columns)
                    {
                        var evaluation = new LazyEvaluation(item, column.Definition);
                        rowData.Add(evaluation);
                        evaluations.Add(evaluation);
                    }
                    
                    rowData.Add(item);
                    GridRow row = AddRow(rowData.ToArray());
                    row.Tag = item;
                    // The filter sees the row as built so far, so custom columns appear to it as
                    // LazyEvaluation objects, not as computed values; a hidden row's index is
                    // recorded, and since the row was just added it is Count - 1.
                    if (report != null && report.Filter != null)
                    {
                        filterableRow.AssociatedObject = item;
                        filterableRow.Values = rowData;
                        row.Visible = report.Filter.Matches(filterableRow);
                        if (!row.Visible)
                            filteredRows.Add(Data.Rows.Count - 1);
                    }
                    SetRowStyle(row, item);
                }
            }
            AutoSizeColumns();

            foreach (GridColumn column in customColumns)
            {
                ColumnDefinition info = (ColumnDefinition)column.Tag;

                // A stored width of -1 keeps the auto-sized width; any other value is a width the
                // user set earlier and OnColumnResized saved.
                int width = info.Width;
                if (width != -1)
                    column.BasicWidth = width;

                if (info.OrderByAscending.HasValue)
                    OrderByColumn(column.Index, info.OrderByAscending.Value);
            }

            // Caps a very wide name column: with a grid 1000 wide and a ScaleFactor of 1.25, a
            // name column wider than 300 becomes 1000 / 2 / 1.25 = 400 basic units.
            if (nameColumn.Width > 300)
                nameColumn.BasicWidth = (int)(Width / 2 / ScaleFactor);

            EndUpdate();
            // Starts the first batch of lazy evaluations; later batches are chained from the
            // worker's completion handler.
            RunEvaluationOfNextBatch();
        }

        /// <summary>
        /// Turns the change tracking state into the localized text loaded in InitializeGrid; any
        /// other state shows as an empty cell.
        /// </summary>
        private string GetChangeStatus(IModelElement element)
        {
            switch (element.ChangeTrackingState)
            {
                case ChangeTrackingState.Added:
                    return addedChangeStatusText;
                case ChangeTrackingState.Removed:
                    return removedChangeStatusText;
                case ChangeTrackingState.Unchanged:
                    return unchangedChangeStatusText;
                case ChangeTrackingState.Changed:
                    return changedChangeStatusText;
                default:
                    return "";
            }
        }
        
        /// <summary>
        /// Checks are ordered, so an element that is used on a diagram shows the SeparatelyPlaced
        /// text even when it is also referenced; only elements that are neither show Unreferenced.
        /// </summary>
        private string GetElementUsage(IModelElement element)
        {
            if (element.IsUsedOnDiagram)
            {
                return separatelyPlacedElementText;
            }
            else if (element.IsReferenced)
            {
                return referencedElementText;
            }
            else
            {
                return unreferencedElementText;
            }
        }

        /// <summary>
        /// Usage decides first and removal second: an unreferenced removed element gets the red
        /// strikeout style, and a referenced removed element not on a diagram gets the yellow
        /// strikeout style. A referenced, placed element that is not removed gets no style here.
        /// </summary>
        private void SetRowStyle(GridRow row, IModelElement element)
        {
            if (!element.IsReferenced)
            {
                if (element.ChangeTrackingState == ChangeTrackingState.Removed)
                    row.Style = removedUnreferencedStyle;
                else
                    row.Style = unreferencedStyle;
            }
            else if (!element.IsUsedOnDiagram)
            {
                if (element.ChangeTrackingState == ChangeTrackingState.Removed)
                    row.Style = removedUnusedOnDiagramStyle;
                else
                    row.Style = unusedOnDiagramStyle;
            }
            else if (element.ChangeTrackingState == ChangeTrackingState.Removed)
            {
                row.Style = removedStyle;
            }
        }

        /// <summary>
        /// Collects the elements from the hidden item column of every selected row, skipping rows
        /// without one; the list is empty, never null, when nothing is selected.
        /// </summary>
        public List<IModelElement> GetSelectedModelElements()
        {
            List<IModelElement> list = new List<IModelElement>();
            foreach (GridRow row in SelectedRows)
            {
                IModelElement item = row.GetCell(itemColumn).Value as IModelElement;
                if (item != null)
                    list.Add(item);
            }
            return list;
        }

        /// <summary>
        /// Reads the ID cell of the current row as text;
        /// OpenDiagramToolStripMenuItem_DropDownOpening uses it to look the element up in the
        /// project.
        /// </summary>
        public string GetSelectedID()
        {
            return CurrentRow.GetCell(idColumn).Value.ToString();
        }

        /// <summary>
        /// Same result as SelectedElement, except that it returns null through the null-conditional
        /// when there is no current row.
        /// </summary>
        public IModelElement GetSelectedModelElement()
        {
            return CurrentRow?.GetCell(itemColumn).Value as IModelElement;
        }

        /// <summary>
        /// Case-insensitive substring match on name or custom ID; an empty or null filter matches
        /// every row, so every row goes back to whatever the report filter decided.
        /// </summary>
        public void ApplyNameFilter(string nameFilter)
        {
            nameFilter = (nameFilter ?? "").ToLower();

            // Starts at 1 to skip the row InitializeGrid adds at index 0.
            for (int i = 1; i < Data.Rows.Count; i++)
            {
                string nameValue = (Data.GetCell("Name", i).Value?.ToString() ?? "").ToLower();
                string cidValue = (Data.GetCell(customIDColumn, i)?.Value?.ToString() ?? "").ToLower();
                GridRow row = Data.Rows[i];
                bool matches = nameValue.Contains(nameFilter) || cidValue.Contains(nameFilter);

                if (matches)
                {
                    // A matching row becomes visible only if the report filter did not hide it;
                    // for example, filter "ab" matches the name "TAB", but that row stays hidden
                    // if its index is in filteredRows.
                    row.Visible = !filteredRows.Contains(i);
                }
                else
                {
                    row.Visible = false;
                }
            }
            Data.UpdateLayout();
        }

        /// <summary>
        /// Elements without a repository show an empty repository name.
        /// </summary>
        private string GetRepositoryName(IElementRepository elementRepository)
        {
            if (elementRepository == null) return "";
            return elementRepository.Name;
        }

        #endregion Grid methods

        #region Context menu

        /// <summary>
        /// The menu opens on right mouse release only when the current row holds a model element,
        /// so a right-click on an empty area or on the first row shows nothing.
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            
            if (e.Button == MouseButtons.Right)
            {
                if (IsAnyElementSelected())
                {
                    elementContextMenu.ShowMenu(this);
                }
            }
        }

        /// <summary>
        /// Checks the current row only, not the multi-row selection that the Delete and Insert
        /// commands work on.
        /// </summary>
        private bool IsAnyElementSelected()
        {
            if (CurrentRowIndex == -1) return false;

            GridCell cell = Data.GetCell("Item", CurrentRowIndex);
            return cell?.Value is IModelElement;
        }

        /// <summary>
        /// Moves the cursor to the Name column and starts in-place editing; the new name is applied
        /// through ElementBrowserGrid_CellEdited.
        /// </summary>
        private void RenameToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
        {
            CurrentColumnIndex = Data.GetColumn("Name").Index;
            BeginEditing();
        }

        private void DeleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DeleteSelectedElements(false);
        }

        /// <summary>
        /// Deletes every selected element with one DeleteFromProjectCommand; with askBeforeDelete
        /// the user confirms first, and nothing happens when no element is selected.
        /// </summary>
        public void DeleteSelectedElements(bool askBeforeDelete)
        {
            List<IModelElement> modelElements = GetSelectedModelElements();
            if (modelElements != null && modelElements.Count > 0)
            {
                bool confirmed;
                // More than one element shows the count in the question, and exactly one shows its
                // name.
                if (askBeforeDelete)
                {
                    if (modelElements.Count > 1)
                    {
                        confirmed = GarreTix.Localization.Localizer.Instance.ShowLocalizedMessageBox("ElementBrowserDeleteElements",
                            modelElements.Count.ToString(),
                            MessageBoxButtons.YesNo,
                            MessageBoxIcon.Question) == DialogResult.Yes;
                    }
                    else if (modelElements.Count == 1)
                    {
                        confirmed = GarreTix.Localization.Localizer.Instance.ShowLocalizedMessageBox("ElementBrowserDeleteElement",
                            modelElements.FirstOrDefault()?.Name,
                            MessageBoxButtons.YesNo,
                            MessageBoxIcon.Question) == DialogResult.Yes;
                    }
                    else
                    {
                        confirmed = false;
                    }
                }
                else
                {
                    confirmed = true;
                }

                if (confirmed)
                {
                    // All selected elements go into one command, so the delete executes as a
                    // single command on the project.
                    DeleteFromProjectCommand deleteCommand = new DeleteFromProjectCommand(modelElements, Project, false);
                    Project.Execute(deleteCommand);
                }
            }
        }

        /// <summary>
        /// Opens the modal properties dialog for the current row's element; it acts only on
        /// elements that are ModelElement instances, and the using block disposes the dialog once
        /// it closes.
        /// </summary>
        private void PropertiesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            GridCell cell = Data.GetCell("Item", CurrentRowIndex);
            if (cell != null)
            {
                ModelElement modelElement = cell.Value as ModelElement;
                if (modelElement != null)
                {
                    using (ItemPropertiesForm propertiesForm = new ItemPropertiesForm(Project, modelElement))
                    {
                        propertiesForm.ShowDialog(this);
                    }
                }
            }
        }

        #endregion Context menu

        #region ILocalizable Members

        /// <summary>
        /// Returns the form localizer without changing any text here; the column and status texts
        /// were already loaded in InitializeGrid under LocalizedFormName.
        /// </summary>
        public SpecializedLocalizer ApplyLocalization()
        {
            SpecializedLocalizer localizer = GarreTix.Localization.Localizer.Instance.GetFormLocalizer(this);
            return localizer;
        }

        public string LocalizedFormName
        {
            get
            {
                return "ElementBrowserForm";
            }
        }

        #endregion

        #region Events

        /// <summary>
        /// Closes the whole context menu once an entry in the Open Diagram drop-down is clicked.
        /// </summary>
        private void OpenDiagramToolStripMenuItem_DropDownItemClicked(object sender, ItemEventArgs e)
        {
            elementContextMenu.Close();
        }

        /// <summary>
        /// Saves a resized custom column's width back into its ColumnDefinition, so the next
        /// BindData restores it; fixed columns have no definition in Tag and are not saved.
        /// </summary>
        protected override void OnColumnResized(ColumnEventArgs e)
        {
            base.OnColumnResized(e);
            ColumnDefinition info = e.Column.Tag as ColumnDefinition;
            if (info != null)
            {
                info.Width = e.Column.BasicWidth;
            }
        }

        protected override void OnColumnMoved(ColumnMovedEventArgs e)
        {
            base.OnColumnMoved(e);
        }

        /// <summary>
        /// Saves the sort direction of a custom column in the report; BindData later reapplies it
        /// through OrderByAscending.
        /// </summary>
        protected override void OnColumnOrdered(ColumnEventArgs e)
        {
            base.OnColumnOrdered(e);
            ColumnDefinition info = e.Column.Tag as ColumnDefinition;
            if (info != null)
            {
                Report.SetOrderByColumn(info, OrderedAscending);
            }
        }

        /// <summary>
        /// Runs on the worker thread: evaluates each item of the batch against the project, then
        /// removes the batch from the shared queue so the next Take(100) picks up new items.
        /// </summary>
        private void evaluationBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            List<LazyEvaluation> batch = e.Argument as List<LazyEvaluation>;
            foreach (LazyEvaluation evaluation in batch)
            {
                evaluation.Evaluate(Project);
            }
            evaluations.RemoveAll(x => batch.Contains(x));
        }

        /// <summary>
        /// Runs after each batch and starts the next one, which turns single batches into a loop
        /// that ends when the queue is empty.
        /// </summary>
        private void evaluationBackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            RunEvaluationOfNextBatch();
        }

        /// <summary>
        /// Does nothing while a batch is running, which keeps at most one batch in progress even
        /// when BindData calls it again.
        /// </summary>
        private void RunEvaluationOfNextBatch()
        {
            if (!evaluationBackgroundWorker.IsBusy)
            {
                if (evaluations.Count > 0)
                {
                    // With 250 queued evaluations the worker runs batches of 100, 100 and 50; the
                    // next call finds the queue empty and repaints once more.
                    List<LazyEvaluation> batch = evaluations.Take(100).ToList();
                    evaluationBackgroundWorker.RunWorkerAsync(batch);

                    // While batches run, the grid repaints at most once every two seconds;
                    // lastUpdateDate starts at its default minimum value, so the first batch
                    // always repaints.
                    if ((DateTime.Now - lastUpdateDate).TotalSeconds > 2)
                    {
                        Invalidate();
                        lastUpdateDate = DateTime.Now;
                    }
                }
                else
                {
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Time of the last repaint started by RunEvaluationOfNextBatch, used to throttle repaints
        /// between batches.
        /// </summary>
        private DateTime lastUpdateDate;

        /// <summary>
        /// The Delete key asks for confirmation before deleting, while the context menu Delete item
        /// deletes without asking.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);

            if (AllowDeleteElements && e.KeyCode == Keys.Delete)
            {
                DeleteSelectedElements(true);
            }
        }

        /// <summary>
        /// Hands the current row's element to the application processor as its context object
        /// before running the add-nested-diagram command, which acts on that context.
        /// </summary>
        private void createNestedDiagramToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var selectedModelElement = GetSelectedModelElement();
            if (selectedModelElement != null)
            {
                mainForm.ApplicationProcessor.ContextObject = selectedModelElement;
                mainForm.ApplicationProcessor.Execute(DialogCommandCatalog.AddNestedDiagram);
            }
        }


        #endregion

        /// <summary>
        /// Sets diagramMenu up for inserting: it lists the open diagrams, does not navigate on
        /// click, and stores the selected elements in Tag for DiagramMenu_DiagramSelected to add.
        /// </summary>
        private void InsertToDiagramToolStripMenuItem_DropDownOpening(object sender, EventArgs e)
        {
            diagramMenu.NavigateToClickedDiagram = false;
            diagramMenu.ShowMoreButton = true;
            diagramMenu.MainForm = MainForm;
            diagramMenu.Diagrams = mainForm.GetOpenDiagrams();
            // The selection is captured here, when the drop-down opens, so changing rows later
            // does not change what gets inserted.
            diagramMenu.Tag = GetSelectedModelElements();
        }

        /// <summary>
        /// Sets diagramMenu up for opening: it lists each distinct diagram that holds a placement
        /// of the current element and, on click, navigates there and selects the element; if the ID
        /// matches no ModelElement, the menu keeps its previous setup.
        /// </summary>
        private void OpenDiagramToolStripMenuItem_DropDownOpening(object sender, EventArgs e)
        {
            ModelElement element = Project.FindModelElementInAllRepositories(GetSelectedID()) as ModelElement;
            if (element != null)
            {
                //add diagrams that contain the element to the menu
                List<Diagram> references = element.ConcreteElements.
                    Where(x => x.ParentDiagram != null).
                    Select(x => x.ParentDiagram).Distinct().ToList();

                diagramMenu.ElementsToSelect = new List<IModelElement>() { element };        //select the element on the diagram
                // Clearing Tag keeps DiagramMenu_DiagramSelected from adding elements when a
                // diagram is picked from this drop-down.
                diagramMenu.Tag = null;

                diagramMenu.NavigateToClickedDiagram = true;
                diagramMenu.ShowMoreButton = false;
                diagramMenu.MainForm = MainForm;
                diagramMenu.Diagrams = references;
            }
        }
    }
}
