/*
 * Shows a list of fields in a FastGrid, one row per field. Each row has fixed columns for
 * identity, name, type, owner, repository and definition, then one column per report column, then
 * a hidden Item column that holds the field object itself. BindData rebuilds the rows, applies the
 * report filter and row styles, restores the stored column widths and ordering, and then hands
 * each report cell's LazyEvaluation to a background worker in batches. Cell edits, the context
 * menu and the Delete key turn into commands run through the Project reached via MainForm, and
 * user resizing or ordering is written back into the report's column definitions.
 */
using GarreTix;
using GarreTix.Controls;
using GarreTix.Controls.BetterToolbars.Menu;
using GarreTix.Controls.FastGrid;
using GarreTix.Localization;
using ElleRen;
using ElleRen.Controls.DiagramMenu;
using ElleRen.Core;
using ElleRen.Core.ChangeTracking;
using ElleRen.Core.Commands.FieldProcessing;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.Filters;
using ElleRen.Core.Icons;
using ElleRen.Core.MetaModel;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Fields;
using ElleRen.Core.Projecting.Reports;
using ElleRen.DiagramControl;
using ElleRen.Forms.ElementBrowser;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace ElleRen.Forms.FieldBrowser;

public class FieldBrowserGrid : FastGrid, ILocalizable
{
    /// <summary>
    /// Supplies the extra columns, their filter, and their stored width and ordering; BindData
    /// reads it on every call.
    /// </summary>
    private Core.Projecting.Reports.Report report = new Core.Projecting.Reports.Report();
    /// <summary>
    /// Queue of report cells still waiting for evaluation: BindData appends to it, and the
    /// background worker removes each batch once it has evaluated that batch.
    /// </summary>
    private List<LazyEvaluation> evaluations = new List<LazyEvaluation>();
    /// <summary>
    /// Grid columns built from the report, each tagged with its ColumnDefinition so widths and
    /// ordering can be read back and written back.
    /// </summary>
    private List<GridColumn> customColumns = new List<GridColumn>();

    /// <summary>
    /// Goes through MainForm, so MainForm must be assigned before any command runs or any
    /// evaluation starts.
    /// </summary>
    public Project Project
    {
        get
        {
            return MainForm.Project;
        }
    }

    private MainForm mainForm;
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public MainForm MainForm
    {
        get { return mainForm; }
        set { mainForm = value; }
    }

    private Image projectIcon;
    private Image modelIcon;
    private Image diagramIcon;

    private GridStyle unusedStyle;
    private GridStyle removedStyle;
    private GridStyle unusedRemovedStyle;

    private GridColumn idColumn;
    public GridColumn IdColumn
    {
        get { return idColumn; }
    }

    private GridColumn elementIconColumn;
    public GridColumn ElementIconColumn
    {
        get { return elementIconColumn; }
    }
    
    private GridColumn itemColumn;
    public GridColumn ItemColumn
    {
        get { return itemColumn; }
    }
    
    private GridColumn iconColumn;
    public GridColumn IconColumn
    {
        get { return iconColumn; }
    }

    private GridColumn repositoryColumn;
    public GridColumn RepositoryColumn
    {
        get { return repositoryColumn; }
    }

    private GridColumn nameColumn;
    public GridColumn NameColumn
    {
        get { return nameColumn; }
    }

    private GridColumn ownerColumn;
    public GridColumn OwnerColumn
    {
        get { return ownerColumn; }
    }

    private GridColumn definitionColumn;
    public GridColumn DefinitionColumn
    {
        get { return definitionColumn; }
    }
    
    private GridColumn customIDColumn;
    public GridColumn CustomIDColumn
    {
        get { return customIDColumn; }
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public Report Report
    {
        get { return report; }
        // Clears the grid. InitializeGrid rebuilds the columns from the new report only when the
        // grid no longer has an ID column; otherwise it just drops the data rows.
        set { report = value; Clear(); }
    }

    public GridColumn TypeColumn
    {
        get { return typeColumn; }
    }

    /// <summary>
    /// Reads the hidden Item cell of the current row; returns null when that object is not an
    /// IModelElement.
    /// </summary>
    public IModelElement SelectedElement
    {
        get
        {
            GridCell cell = Data.GetCell("Item", CurrentRowIndex);
            return cell.Value as IModelElement;
        }
    }

    public int VisibleItemsCount
    {
        // Subtracts one for the header row that InitializeGrid adds before any data row.
        get { return Data.GetVisibleRowsCount() - 1; }
    }

    /// <summary>
    /// Stays at DateTime.MinValue until the first repaint during evaluation, so the first batch
    /// always causes a repaint.
    /// </summary>
    private DateTime lastUpdateDate;
    private GridColumn typeColumn;

    IContainer components;
    private BackgroundWorker evaluationBackgroundWorker;

    private BetterContextMenu elementContextMenu;
    private GarreTix.Controls.BetterToolbars.Model.Item openDiagramToolStripMenuItem;
    private GarreTix.Controls.BetterToolbars.Model.Item renameToolStripMenuItem;
    private GarreTix.Controls.BetterToolbars.Model.Item deleteToolStripMenuItem;
    private GarreTix.Controls.BetterToolbars.Model.Item propertiesToolStripMenuItem;
    private ElleRen.Controls.DiagramMenu.DiagramMenu diagramMenu;

    /// <summary>
    /// The order matters: InitializeComponent creates diagramMenu, which InitializeContextMenu
    /// attaches to a menu item, and the feature check needs both the menu items and nameColumn to
    /// exist already.
    /// </summary>
    public FieldBrowserGrid()
    {
        InitializeComponent();
        InitializeStyles();
        InitializeGrid();
        InitializeContextMenu();

        // Without project editing features, the rename and delete menu items are removed and the
        // name cell becomes read-only.
        if (!ApplicationInfo.IsAvailableFeature(ApplicationFeature.HasProjectManipulatingFeatures))
        {
            elementContextMenu.RemoveItem(deleteToolStripMenuItem);
            elementContextMenu.RemoveItem(renameToolStripMenuItem);

            nameColumn.IsEditable = false;
        }
    }

    private void InitializeContextMenu()
    {
        elementContextMenu = new BetterContextMenu();
        elementContextMenu.Renderer = ApplicationDefaults.DefaultBetterToolbarRenderer;
        elementContextMenu.Localizer = GarreTix.Localization.Localizer.Instance.GetFormLocalizer(this);

        openDiagramToolStripMenuItem = elementContextMenu.AddItem("OpenDiagram");
        // Opening this item calls diagramMenu_Opening, which fills the drop-down with the diagrams
        // for the selected row.
        openDiagramToolStripMenuItem.DropDownControl = diagramMenu;
        openDiagramToolStripMenuItem.GroupOpening += diagramMenu_Opening;

        elementContextMenu.AddItem(new GarreTix.Controls.BetterToolbars.Model.SeparatorItem());

        renameToolStripMenuItem = elementContextMenu.AddItem("Rename", renameToolStripMenuItem_Click);
        deleteToolStripMenuItem = elementContextMenu.AddItem("Delete", deleteToolStripMenuItem_Click);
        propertiesToolStripMenuItem = elementContextMenu.AddItem("Properties", propertiesToolStripMenuItem_Click);
    }

    private void InitializeStyles()
    {
        unusedStyle = new GridStyle();
        // A red tint with alpha 40 marks fields whose owner element is not used.
        unusedStyle.BackgroundColor = Color.FromArgb(40, Color.Red);

        removedStyle = new GridStyle();
        // The strikeout font is made from the control's font as it is at construction, and
        // unusedRemovedStyle shares it.
        removedStyle.Font = new Font(this.Font, FontStyle.Strikeout);

        unusedRemovedStyle = new GridStyle();
        unusedRemovedStyle.BackgroundColor = Color.FromArgb(40, Color.Red);
        unusedRemovedStyle.Font = removedStyle.Font;
    }

    private void SetIcons()
    {
        projectIcon = ElleRen.Svg.SvgIcon.FromBytes(Resources.Properties.Resources.Project2).GetSmallIcon(this);
        modelIcon = ElleRen.Svg.SvgIcon.FromBytes(Resources.Properties.Resources.DiagramFolder1).GetSmallIcon(this);
        diagramIcon = ElleRen.Svg.SvgIcon.FromBytes(Resources.Properties.Resources.Diagram11).GetSmallIcon(this);
    }

    /// <summary>
    /// Builds the columns only once, detected by the ID column. The value arrays built in BindData
    /// depend on this column order: ID, ElementIcon, Name, CID, Type, Icon, Owner, Repository,
    /// Definition, one column per report column, Item.
    /// </summary>
    private void InitializeGrid()
    {
        if (!Data.HasColumn("ID"))
        {
            SpecializedLocalizer localizer = GarreTix.Localization.Localizer.Instance.GetSpecializedLocalizer(this.LocalizedFormName, "Form");

            GridStyle grayStyle = new GridStyle();
            grayStyle.ForeColor = Color.FromArgb(80, 80, 80);

            // Clear comes before AddRow, so the header row is row 0. ApplyNameFilter and
            // VisibleItemsCount both rely on that.
            Clear();
            var header = AddRow(false);

            idColumn = new GridColumn(Data, "ID", "ID", false);
            AddColumn(idColumn);

            elementIconColumn = AddColumn("ElementIcon", "", 20);

            nameColumn = AddColumn("Name", localizer.Get("Name"));
            nameColumn.IsEditable = true;

            customIDColumn = AddColumn("CID", localizer.Get("ID"));
            customIDColumn.Style = grayStyle;
            customIDColumn.IsEditable = true;

            typeColumn = AddColumn("Type", localizer.Get("Type"));
            typeColumn.Style = grayStyle;

            iconColumn = AddColumn("Icon", "", 20);

            ownerColumn = AddColumn("Owner", localizer.Get("Owner"));
            ownerColumn.Style = grayStyle;

            repositoryColumn = AddColumn("Repository", localizer.Get("Repository"));
            repositoryColumn.Style = grayStyle;

            definitionColumn = AddColumn("Definition", localizer.Get("Definition"));
            definitionColumn.Style = grayStyle;
            DefinitionColumn.IsEditable = false;                        

            customColumns.Clear();
            // Each grid column is named after its report column and stays read-only because its
            // value is computed.
            foreach (var col in report.Columns)
            {
                var gridCol = AddColumn(col.Name, col.Name);
                gridCol.Tag = col;
                gridCol.IsEditable = false;
                customColumns.Add(gridCol);
            }

            // The hidden Item column is added last, so the field object sits at the end of every
            // value array.
            itemColumn = new GridColumn(Data, "Item", "", false);
            AddColumn(itemColumn);
        }
        else
        {
            // Keeps the existing columns and the header row, and removes only the data rows.
            ClearNonFixedRows();
        }
    }

    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FieldBrowserGrid));
        this.diagramMenu = new ElleRen.Controls.DiagramMenu.DiagramMenu();
        this.evaluationBackgroundWorker = new System.ComponentModel.BackgroundWorker();
        this.SuspendLayout();
        //
        // diagramMenu
        //
        this.diagramMenu.AutoSize = false;
        this.diagramMenu.ElementsToSelect = ((System.Collections.Generic.List<ElleRen.Core.Projecting.IModelElement>)(resources.GetObject("diagramMenu.ElementsToSelect")));
        this.diagramMenu.MinimumSize = new System.Drawing.Size(450, 350);
        this.diagramMenu.Name = "diagramMenu";
        this.diagramMenu.NavigateToClickedDiagram = true;
        this.diagramMenu.ShowMoreButton = false;
        this.diagramMenu.Size = new System.Drawing.Size(450, 350);
        //
        // evaluationBackgroundWorker
        //
        this.evaluationBackgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.evaluationBackgroundWorker_DoWork);
        this.evaluationBackgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.evaluationBackgroundWorker_RunWorkerCompleted);
        //
        // FieldBrowserGrid
        //
        this.AllowMultiSelect = true;
        this.Name = "FieldBrowserGrid";
        this.CellEdited += FieldBrowserGrid_CellEdited;
        this.ResumeLayout(false);
        this.PerformLayout();

    }

    /// <summary>
    /// Works on the current row's field rather than on the edited cell, and sends each change
    /// through a project command. A null new value becomes an empty string. Edits to other columns,
    /// or to rows whose Item is not an INamedField, are ignored.
    /// </summary>
    void FieldBrowserGrid_CellEdited(object sender, CellEditedEventArgs e)
    {
        GridCell cell = Data.GetCell("Item", CurrentRowIndex);
        if (cell != null)
        {
            INamedField field = cell.Value as INamedField;
            if (field != null)
            {
                if (e.ColumnIndex == nameColumn.Index)
                {
                    RenameFieldCommand renameFieldCommand = new RenameFieldCommand((BaseField)field, (e.NewValue ?? "").ToString());
                    this.Project.Execute(renameFieldCommand);
                }
                else if (e.ColumnIndex == customIDColumn.Index)
                {
                    SetFieldCustomIDCommand setFieldCustomIDCommand = new SetFieldCustomIDCommand(field, (e.NewValue ?? "").ToString());
                    this.Project.Execute(setFieldCustomIDCommand);
                }
            }
        }
    }
  
    Image GetIcon(BaseField item)
    {
        // A null owner gives a null switch value, which goes to default and yields no icon.
        switch (item.OwnerElement?.ProjectVisibility)
        {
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
    /// Each call resets the data rows before adding new ones. Fields that are null are skipped.
    /// </summary>
    public void BindData(IList<BaseField> fields)
    {
        InitializeGrid();

        BeginUpdate();

        // One FilterableRow is reused for every field. Keys are the column names in grid order, so
        // Values line up with them by index.
        FilterableRow row = new FilterableRow();
        row.Keys = Data.Columns.Select(x => x.Name).ToList();

        foreach (var theField in fields)
        {
            if (theField != null)
            {
                Image typeIcon = GetIcon(theField);


                Image icon = null;

                var iconName = theField.GetType().Name;
                // Picks the element icon by the field's runtime class name, at the grid's row
                // height and DPI.
                icon = ProjectTreeIcons.ImageList.GetImage(iconName, DefaultRowHeight, this.DeviceDpi, null);

                var elementType = MetaModel.Instance.GetElementType(theField.GetType(), false, false);
                var typeName = elementType.Name;

                List<Object> data = new List<Object>();
                // The order here must match the column order set up in InitializeGrid. icon goes
                // into ElementIcon, and typeIcon, the owner's visibility icon from GetIcon, goes
                // into Icon.
                data.AddRange(new object[] { theField.Uid, icon, theField.Name, theField.CustomID, typeName, typeIcon, theField.OwnerElement.Name, GetRepositoryName(theField.OwnerElement.Repository), theField.ToString() });
                foreach (var col in report.Columns)
                {
                    // The cell holds the LazyEvaluation object itself. That same object is queued
                    // in evaluations, so evaluating it later in the background changes what the
                    // cell refers to without rebuilding the row.
                    var evaluation = new LazyEvaluation(theField, col.Definition);
                    data.Add(evaluation);
                    evaluations.Add(evaluation);
                }
                data.Add(theField);

                var r = AddRow(data.ToArray());

                if (report != null && report.Filter != null)
                {
                    row.AssociatedObject = theField;
                    row.Values = data;

                    // The filter sees the report cells as LazyEvaluation objects that have not
                    // been evaluated yet, because evaluation only starts after this loop.
                    r.Visible = report.Filter.Matches(row);
                }

                SetRowStyle(r, theField);
            }
        }

        AutoSizeColumns();

        foreach (var col in customColumns)
        {
            var colDef = (Core.Projecting.Reports.ColumnDefinition)col.Tag;

            // A stored width of -1 keeps the autosized width; any other value overrides it.
            int width = colDef.Width;
            if (width != - 1)
                col.BasicWidth = width;

            if (colDef.OrderByAscending.HasValue)
                OrderByColumn(col.Index, colDef.OrderByAscending.Value);
        }

        // Caps an autosized name column wider than 300 at half the control width in unscaled
        // units; for example, with Width 1000 and ScaleFactor 2 the basic width becomes 250.
        if (nameColumn.Width > 300)
            nameColumn.BasicWidth = (int)((this.Width / 2) / this.ScaleFactor);

        EndUpdate();

        // Starts evaluating report cells only after the rows are laid out, so the grid shows at
        // once and fills in later.
        RunEvaluationOfNextBatch();
    }

    /// <summary>
    /// A null owner counts as unused. Rows for fields that are used and not removed keep the
    /// default style.
    /// </summary>
    private void SetRowStyle(GridRow row, BaseField field)
    {
        if (!(field.OwnerElement?.IsUsed ?? false))
        {
            if (field.ChangeTrackingState == ChangeTrackingState.Removed)
                row.Style = unusedRemovedStyle;
            else
                row.Style = unusedStyle;
        }
        else if (field.ChangeTrackingState == ChangeTrackingState.Removed)
        {
            row.Style = removedStyle;
        }
    }

    public string GetSelectedID()
    {
        // Returns the field's Uid as text, because the ID column holds theField.Uid.
        return CurrentRow.GetCell(idColumn).Value.ToString();
    }

    public INamedField GetSelectedField()
    {
        return CurrentRow.GetCell(itemColumn).Value as INamedField;
    }

    /// <summary>
    /// Collects every selected row rather than only the current one, and skips rows whose Item is
    /// not an INamedField.
    /// </summary>
    public List<INamedField> GetSelectedFields()
    {
        List<INamedField> result = new List<INamedField>();

        foreach (var row in this.SelectedRows)
        {
            var field = row.GetCell(itemColumn).Value as INamedField;
            if (field != null)
                result.Add(field);
        }

        return result;
    }

    /// <summary>
    /// Case-insensitive substring match on name or custom ID. For example, filter "Ab" shows a row
    /// named "Table". An empty filter shows every row whose name and custom ID are both non-null. A
    /// row with either value null is always hidden. Visibility is set on every data row, replacing
    /// what the report filter set in BindData.
    /// </summary>
    public void ApplyNameFilter(string nameFilter)
    {
        nameFilter = (nameFilter ?? "").ToLower();

        // Starts at 1 to skip the header row.
        for (int i = 1; i < Data.Rows.Count; i++)
        {
            string name = Data.GetCell("Name", i).Value?.ToString().ToLower();
            string customID = Data.GetCell(customIDColumn, i).Value?.ToString().ToLower();

            if (name != null && customID != null &&
                (name.Contains(nameFilter) || customID.Contains(nameFilter)))
            {
                Data.Rows[i].Visible = true;
            }
            else
            {
                Data.Rows[i].Visible = false;
            }
        }

        // Visibility changes take effect only after the layout is recalculated.
        Data.UpdateLayout();
    }

    private string GetRepositoryName(IElementRepository elementRepository)
    {
        if (elementRepository == null)
            return "";

        return elementRepository.Name;
    }

    protected override void OnMouseUp(MouseEventArgs e)
    {
        base.OnMouseUp(e);

        if (e.Button == MouseButtons.Right)
        {
            // Shows the menu only when the current row holds a field, so right-clicking the header
            // or an empty area does nothing.
            if (IsAnyElementSelected())
            {
                elementContextMenu.ShowMenu(this);
            }
        }
    }

    private bool IsAnyElementSelected()
    {
        GridCell cell = Data.GetCell("Item", CurrentRowIndex);
        if (cell != null)
        {
            return cell.Value is BaseField;
        }
        else
            return false;
    }

    private void diagramMenu_Opening(object sender, GarreTix.Controls.BetterToolbars.Model.ItemEventArgs e)
    {
        // Looks the selected row up by its ID across every repository. If no ModelElement is
        // found, the drop-down keeps the diagrams it had before.
        ModelElement selected = Project.FindModelElementInAllRepositories(GetSelectedID()) as ModelElement;

        if (selected != null)
        {
            // Lists each diagram that contains one of the element's concrete elements, once per
            // diagram; elements with no parent diagram are skipped.
            var diagrams =  selected.ConcreteElements.Where(x => x.ParentDiagram != null).
                Select(x => x.ParentDiagram).
                Distinct().
                ToList();

            diagramMenu.MainForm = this.MainForm;
            diagramMenu.Diagrams = diagrams;
        }
    }

    private void renameToolStripMenuItem_Click(object sender, EventArgs e)
    {
        // Moves the caret to the Name column before editing; the edit then finishes in
        // FieldBrowserGrid_CellEdited, which issues the rename command.
        CurrentColumnIndex = Data.GetColumn("Name").Index;
        BeginEditing();
    }

    private void deleteToolStripMenuItem_Click(object sender, EventArgs e)
    {
        // The context-menu delete never asks; only the Delete key asks for confirmation.
        DeleteSelectedFields(false);
    }

    public void DeleteSelectedFields(bool askBeforeDelete)
    {
        // Only selected fields that are IEditableField get deleted; the others in the selection
        // are ignored.
        var fields = GetSelectedFields().OfType<IEditableField>().ToList();

        if (fields != null && fields.Count > 0)
        {
            // When asking, more than one field shows the plural prompt with the count, for example
            // "3". A single field skips that prompt and shows the singular prompt with the field's
            // main text. Answering anything but Yes cancels.
            if (!askBeforeDelete ||
                (((fields.Count <= 1) || GarreTix.Localization.Localizer.Instance.ShowLocalizedMessageBox("FieldBrowserDeleteFields", fields.Count.ToString(), MessageBoxButtons.YesNo, MessageBoxIcon.Information) == System.Windows.Forms.DialogResult.Yes) &&
                ((fields.Count != 1) || GarreTix.Localization.Localizer.Instance.ShowLocalizedMessageBox("FieldBrowserDeleteField", fields.FirstOrDefault()?.GetMainText(), MessageBoxButtons.YesNo, MessageBoxIcon.Information) == System.Windows.Forms.DialogResult.Yes)))
            {
                List<GarreTix.Common.Commands.Command> commands = new List<GarreTix.Common.Commands.Command>();

                foreach (IEditableField field in fields)
                {
                    var command = new RemoveFieldCommand(field);
                    commands.Add(command);
                }

                // Several removals run as one combined command named "RemoveFields"; a single
                // removal runs on its own.
                if (commands.Count == 1)
                    Project.Execute(commands.Single());
                else
                    Project.Execute(new GarreTix.Common.Commands.CombinedCommand("RemoveFields", commands));
            }
        }
    }

    private void propertiesToolStripMenuItem_Click(object sender, EventArgs e)
    {
        GridCell cell = Data.GetCell("Item", CurrentRowIndex);
        if (cell != null)
        {
            BaseField field = cell.Value as BaseField;
            if (field != null)
            {
                // Opens the editor with the owner's model, so the field must have an owner
                // element.
                FieldEditorDialogs.ShowEditorFor(field, field.OwnerElement.Model, ParentForm);
            }
        }
    }

    public SpecializedLocalizer ApplyLocalization()
    {
        SpecializedLocalizer localizer = GarreTix.Localization.Localizer.Instance.GetFormLocalizer(this);

        return localizer;
    }

    public string LocalizedFormName
    {
        get { return "FieldBrowserForm"; }
    }

    /// <summary>
    /// Only report columns carry a ColumnDefinition tag, so resizing a fixed column is not stored.
    /// The next BindData restores the stored width.
    /// </summary>
    protected override void OnColumnResized(ColumnEventArgs e)
    {
        base.OnColumnResized(e);

        var col = e.Column.Tag as Core.Projecting.Reports.ColumnDefinition;
        if (col != null)
        {
            col.Width = e.Column.BasicWidth;
        }
    }

    /// <summary>
    /// Stores the user's sort column and direction in the report, so BindData can apply them again.
    /// </summary>
    protected override void OnColumnOrdered(ColumnEventArgs e)
    {
        base.OnColumnOrdered(e);

        var col = e.Column.Tag as Core.Projecting.Reports.ColumnDefinition;
        if (col != null)
        {
            Report.SetOrderByColumn(col, this.OrderedAscending);
        }
    }
    
    /// <summary>
    /// Runs on the worker thread: it evaluates each item of the batch against the project, then
    /// removes the whole batch from the pending queue.
    /// </summary>
    private void evaluationBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
    {
        var batch = e.Argument as List<LazyEvaluation>;

        foreach (var evaluation in batch)
        {
            evaluation.Evaluate(Project);
        }

        evaluations.RemoveAll(x => batch.Contains(x));
    }

    /// <summary>
    /// Chains the batches: each completed batch starts the next one until the queue is empty.
    /// </summary>
    private void evaluationBackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
    {
        RunEvaluationOfNextBatch();
    }

    private void RunEvaluationOfNextBatch()
    {
        // While a batch is running, this call does nothing, because that batch's completion calls
        // it again.
        if (!evaluationBackgroundWorker.IsBusy)
        {
            if (evaluations.Count > 0)
            {
                // Takes the oldest 100 pending items; for example, 250 pending items run as 100,
                // 100 and 50, then an empty queue causes a final repaint.
                var batch = evaluations.Take(100).ToList();

                evaluationBackgroundWorker.RunWorkerAsync(batch);

                // Limits repaints during evaluation to at most one every two seconds.
                if (DateTime.Now.Subtract(lastUpdateDate).TotalSeconds > 2)
                {
                    Invalidate();
                    lastUpdateDate = DateTime.Now;
                }
            }
            else
                Invalidate();
        }
    }

    protected override void OnKeyDown(KeyEventArgs e)
    {
        base.OnKeyDown(e);

        // The Delete key deletes with confirmation.
        if (e.KeyCode == Keys.Delete)
        {
            DeleteSelectedFields(true);
        }
    }
}
