/*
 * Shows the parameters of a BPMN resource in a grid with name, type and required columns, and lets
 * the user edit them on a properties dialog page. The constructor builds the designer controls,
 * localizes them and then adds the grid columns. LoadElement fills one row per existing parameter
 * and tags each row with that parameter. The Add, Remove and Move buttons change grid rows
 * directly. GetSaveCommand builds new parameter objects from the rows, pairs each with its row's
 * tag, and passes that mapping to a SetResourceParametersCommand.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using GarreTix.Controls.FastGrid;
using GarreTix.Controls.Utils;
using GarreTix.Localization;
using ElleRen.Core.Commands.PropertiesCommands.Bpmn;
using ElleRen.Core.DiagramItems.Bpmn;
using ElleRen.Core.Projecting;

namespace ElleRen.Dialogs.Properties.Bpmn;

public class ResourceParametersDefinitionControl : PropertiesEditorPage, ILocalizable
{
    #region Variables

    /// <summary>
    /// The three column fields are created in InitializeGrid and later used to read each row's
    /// cells back when saving.
    /// </summary>
    private GridColumn isRequiredColumn;
    private GridColumn nameColumn;
    private GridColumn typeColumn;
    private Button moveUpButton;
    private Button moveDownButton;
    private Button removeButton;
    private Button addButton;
    private FastGrid parametersGrid;

    public string LocalizedFormName => "ResourceParametersDefinitionControl";

    #endregion

    #region Construction

    /// <summary>
    ///     Creates an instance of the <see cref="ResourceParametersDefinitionControl" /> class.
    /// </summary>
    /// <param name="form">The properties dialog where the page is added.</param>
    /// <param name="project">The project that the element belongs to.</param>
    public ResourceParametersDefinitionControl(IPropertiesDialog form, Project project) : base(form, project)
    {
        InitializeComponent();
        ApplyLocalization();
        // Runs after InitializeComponent because it needs parametersGrid to exist.
        InitializeGrid();
    }

    protected override void OnLoad(EventArgs e)
    {
        base.OnLoad(e);

        // The move buttons have no text in the designer, so these images are their only visible
        // label.
        SetIcons();
    }

    private void SetIcons()
    {
        ControlUtils.SetButtonImage(moveDownButton, ElleRen.Resources.Properties.Resources.Down1, this);
        ControlUtils.SetButtonImage(moveUpButton, ElleRen.Resources.Properties.Resources.Up1, this);
    }

    /// <summary>
    ///     Inits the parameters grid with the appropriate columns.
    /// </summary>
    private void InitializeGrid()
    {
        // Column 0 is a fixed, 20-pixel column, and the data columns come after it, so each row's
        // values start at index 1.
        parametersGrid.Data.FixedColumns = 1;
        parametersGrid.Data.Columns[0].BasicWidth = 20;

        nameColumn = new GridColumn(parametersGrid.Data, "NameColumn",
            Localizer.Instance.GetLocalized(LocalizedFormName, "Control", "NameColumn"));
        nameColumn.IsEditable = true;
        parametersGrid.AddColumn(nameColumn);

        typeColumn = new GridColumn(parametersGrid.Data, "TypeColumn",
            Localizer.Instance.GetLocalized(LocalizedFormName, "Control", "TypeColumn"));
        typeColumn.IsEditable = true;
        parametersGrid.AddColumn(typeColumn);

        isRequiredColumn = new GridColumn(parametersGrid.Data, "IsRequiredColumn",
            Localizer.Instance.GetLocalized(LocalizedFormName, "Control", "IsRequiredColumn"));
        isRequiredColumn.IsEditable = true;
        // Typing the column as bool makes the cell hold a bool, which is read back as bool? when
        // saving.
        isRequiredColumn.Type = typeof(bool);
        parametersGrid.AddColumn(isRequiredColumn);
    }

    public SpecializedLocalizer ApplyLocalization()
    {
        var localizer = Localizer.Instance.GetControlLocalizer(this);
        localizer.AutoLocalizeControl(this);
        return localizer;
    }

    #endregion

    #region Overrides

    /// <summary>
    /// A diagram element is handled through the model element it wraps.
    /// </summary>
    protected override bool LoadElement(IConcreteDiagramElement item)
    {
        return LoadElement(item.ModelElement);
    }

    protected override bool LoadElement(IModelElement item)
    {
        // The cast throws InvalidCastException if the item is not a BpmnResource.
        var resource = (BpmnResource)item;
        BindParameters(resource);

        return true;
    }

    private void BindParameters(BpmnResource resource)
    {
        foreach (BpmnResourceParameter parameter in resource.Parameters)
        {
            // The leading null fills the fixed column 0, and rows follow the order of
            // resource.Parameters.
            var newRow = parametersGrid.AddRow(null, parameter.Name, parameter.Type, parameter.IsRequired);
            // The tag keeps the original parameter, so the save mapping can link edited values to
            // the object they came from. Rows added with the Add button are not tagged here.
            newRow.Tag = parameter;
        }
    }

    public override Command GetSaveCommand(ref IConcreteDiagramElement item)
    {
        // No command is made for a concrete diagram element; saving goes through the IModelElement
        // overload.
        return null;
    }

    public override Command GetSaveCommand(ref IModelElement item)
    {
        var resource = (BpmnResource)item;
        return new SetResourceParametersCommand(resource, GetResourceParameterMapping(resource));
    }

    private Dictionary<BpmnResourceParameter, BpmnResourceParameter> GetResourceParameterMapping(BpmnResource resource)
    {
        var result = new Dictionary<BpmnResourceParameter, BpmnResourceParameter>();

        // Starting at 1 skips the header row, since FixedRows is 1. For example, a header plus two
        // parameter rows gives Rows.Count 3, so i takes 1 and 2.
        for (var i = 1; i < parametersGrid.Data.Rows.Count; i++)
        {
            var row = parametersGrid.Data.Rows[i];
            if (!row.IsNewRow)
                result.Add(GetResourceParameterFromRow(row, resource), (BpmnResourceParameter)row.Tag);
        }

        return result;
    }

    private BpmnResourceParameter GetResourceParameterFromRow(GridRow row, BpmnResource resource)
    {
        var name = row.GetCell(nameColumn).GetValueString();
        var type = row.GetCell(typeColumn).GetValueString();
        // A null cell value counts as not required.
        var isRequired = (bool?)row.GetCell(isRequiredColumn).Value ?? false;
        return new BpmnResourceParameter(resource, name, type, isRequired);
    }

    #endregion

    #region Events

    /// <summary>
    /// The grid's own AllowAddNewRow and AllowDeleteRow are false, so adding and removing rows goes
    /// through these buttons.
    /// </summary>
    private void addButton_Click(object sender, EventArgs e)
    {
        parametersGrid.AddRowAndEdit();
    }

    private void removeButton_Click(object sender, EventArgs e)
    {
        parametersGrid.RemoveSelectedRows();
    }

    private void moveDownButton_Click(object sender, EventArgs e)
    {
        parametersGrid.MoveDownSelectedRows();
    }

    private void moveUpButton_Click(object sender, EventArgs e)
    {
        parametersGrid.MoveUpSelectedRows();
    }

    #endregion

    #region Dispose

    /// <summary>
    ///     Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        // The components container is disposed here, and base.Dispose releases the child controls.
        if (disposing && components != null)
            components.Dispose();

        base.Dispose(disposing);
    }

    #endregion

    #region Component Designer generated code

    private IContainer components = null;

    /// <summary>
    ///     Required method for Designer support - do not modify
    ///     the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        moveUpButton = new Button();
        moveDownButton = new Button();
        removeButton = new Button();
        addButton = new Button();
        parametersGrid = new FastGrid();
        SuspendLayout();
        // 
        // moveUpButton
        // 
        moveUpButton.Anchor = AnchorStyles.Right | AnchorStyles.Bottom;
        moveUpButton.Location = new System.Drawing.Point(425, 374);
        moveUpButton.Name = "moveUpButton";
        moveUpButton.Size = new System.Drawing.Size(35, 23);
        moveUpButton.TabIndex = 4;
        moveUpButton.UseVisualStyleBackColor = true;
        moveUpButton.Click += moveUpButton_Click;
        // 
        // moveDownButton
        // 
        moveDownButton.Anchor = AnchorStyles.Right | AnchorStyles.Bottom;
        moveDownButton.Location = new System.Drawing.Point(425, 403);
        moveDownButton.Name = "moveDownButton";
        moveDownButton.Size = new System.Drawing.Size(35, 23);
        moveDownButton.TabIndex = 3;
        moveDownButton.UseVisualStyleBackColor = true;
        moveDownButton.Click += moveDownButton_Click;
        // 
        // removeButton
        // 
        removeButton.Anchor = AnchorStyles.Right | AnchorStyles.Top;
        removeButton.Location = new System.Drawing.Point(425, 32);
        removeButton.Name = "removeButton";
        removeButton.Size = new System.Drawing.Size(75, 23);
        removeButton.TabIndex = 2;
        removeButton.Text = "%%Buttons.Remove";
        removeButton.UseVisualStyleBackColor = true;
        removeButton.Click += removeButton_Click;
        // 
        // addButton
        // 
        addButton.Anchor = AnchorStyles.Right | AnchorStyles.Top;
        addButton.Location = new System.Drawing.Point(425, 3);
        addButton.Name = "addButton";
        addButton.Size = new System.Drawing.Size(75, 23);
        addButton.TabIndex = 1;
        addButton.Text = "%%Buttons.Add";
        addButton.UseVisualStyleBackColor = true;
        addButton.Click += addButton_Click;
        // 
        // parametersGrid
        // 
        parametersGrid.AllowAddNewRow = false;
        parametersGrid.AllowColumnDrag = false;
        parametersGrid.AllowDeleteRow = false;
        parametersGrid.AllowEditing = true;
        parametersGrid.AllowMultiSelect = false;
        parametersGrid.AllowRowDrag = false;
        parametersGrid.AllowRowResizing = false;
        parametersGrid.AllowSort = true;
        parametersGrid.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        parametersGrid.BackColor = System.Drawing.SystemColors.Window;
        parametersGrid.ColumnAutoSize = false;
        parametersGrid.DefaultRowHeight = 25;
        parametersGrid.EditStyle = EditStyle.Click;
        parametersGrid.ExtendLastColumn = false;
        parametersGrid.FixedCellEditStyle = EditStyle.Disabled;
        parametersGrid.FixedColumns = 1;
        parametersGrid.FixedRows = 1;
        parametersGrid.Location = new System.Drawing.Point(3, 3);
        parametersGrid.Name = "parametersGrid";
        parametersGrid.OffsetOnlyTreeColumn = false;
        parametersGrid.ShowColumnLines = true;
        parametersGrid.ShowRowLines = true;
        parametersGrid.Size = new System.Drawing.Size(416, 423);
        parametersGrid.TabIndex = 0;
        parametersGrid.VerticalTextInColumns = false;
        // 
        // ResourceParametersDefinitionControl
        // 
        AutoScaleMode = AutoScaleMode.None;
        AutoScroll = true;
        Controls.Add(moveUpButton);
        Controls.Add(moveDownButton);
        Controls.Add(removeButton);
        Controls.Add(addButton);
        Controls.Add(parametersGrid);
        Name = "ResourceParametersDefinitionControl";
        Size = new System.Drawing.Size(503, 429);
        ResumeLayout(false);
    }

    #endregion
}
