/*
 * Edits the values of a UML enumeration as a page of the properties dialog, using a grid with one
 * row per value. Loading puts a copy of each existing item in a hidden grid column as the working
 * object and keeps the original in the row's Tag. Adding through the editor form, editing through
 * the form or in a cell, removing and reordering all act on grid rows, and every grid data change
 * is passed to FieldValueChanged. Saving pairs each row's working copy with its original, which is
 * null for added rows, and wraps the pairs in one ChangeEnumerationItemsCommand.
 */
#nullable enable
using GarreTix.Common.Commands;
using GarreTix.Controls.FastGrid;
using GarreTix.Controls.Utils;
using GarreTix.Localization;
using ElleRen.Core.Commands;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.Projecting;
using ElleRen.Resources.Properties;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ElleRen.Core.DiagramItems.UmlObjects;

namespace ElleRen.Dialogs.Properties.Fields;

using Resources = ElleRen.Resources.Properties.Resources;

public partial class EnumerationValuesControl : PropertiesEditorPage, ILocalizable
{
    /// <summary>
    /// Fields are assigned in InitializeEnumerationItemsGrid; ApplyLocalization dereferences them,
    /// so the constructor must build the grid first.
    /// </summary>
    private GridColumn? valueColumn;
    private GridColumn? nameColumn;
    private GridColumn? enumerationItemColumn;

    public string LocalizedFormName => "EnumerationValuesControl";

    public EnumerationValuesControl(IPropertiesDialog? propertiesForm, Project project)
        : base(propertiesForm, project)
    {
        InitializeComponent();
        InitializeGrids();
        ApplyLocalization();
    }

    protected override void OnLoad(EventArgs e)
    {
        base.OnLoad(e);

        SetButtonImages();
    }

    private void SetButtonImages()
    {
        ControlUtils.SetButtonImage(this.enumerationItemMoveDownButton, Resources.Down1, this);
        ControlUtils.SetButtonImage(this.enumerationItemMoveUpButton, Resources.Up1, this);
    }

    private void InitializeGrids()
    {
        InitializeEnumerationItemsGrid();
    }

    /// <summary>
    /// Column 0 is the existing fixed column. Name, Value and the hidden EnumItem column are
    /// appended after it, and GetValuesForEnumerationItemGrid fills them in that same order.
    /// </summary>
    private void InitializeEnumerationItemsGrid()
    {
        enumerationItemsGrid.Data.FixedColumns = 1;
        enumerationItemsGrid.Data.Columns[0].BasicWidth = 20;

        nameColumn = new GridColumn(enumerationItemsGrid.Data, "Name", "");
        nameColumn.IsEditable = true;
        nameColumn.EditorType = ValueEditorType.TextBox;
        enumerationItemsGrid.Data.AddColumn(nameColumn);

        valueColumn = new GridColumn(enumerationItemsGrid.Data, "Value", "");
        valueColumn.IsEditable = true;
        valueColumn.EditorType = ValueEditorType.TextBox;
        enumerationItemsGrid.Data.AddColumn(valueColumn);

        enumerationItemColumn = new GridColumn(enumerationItemsGrid.Data, "EnumItem", "");
        enumerationItemColumn.Visible = false;
        enumerationItemsGrid.Data.AddColumn(enumerationItemColumn);
    }

    /// <summary>
    /// Only the Name and Value columns get headers, because EnumItem is hidden. The Add, Edit and
    /// Remove captions come from the shared Global/Buttons entries, not from this control's own
    /// entries.
    /// </summary>
    public SpecializedLocalizer ApplyLocalization()
    {
        SpecializedLocalizer localizer = Localizer.Instance.GetControlLocalizer(this);

        nameColumn!.Header = localizer.Get("NameColumn", true);
        valueColumn!.Header = localizer.Get("ValueColumn", true);

        SpecializedLocalizer buttonLocalizer = Localizer.Instance.GetSpecializedLocalizer("Global", "Buttons");
        buttonLocalizer.Localize("Add", this.addEnumerationItemButton);
        buttonLocalizer.Localize("Edit", this.editEnumerationItemButton);
        buttonLocalizer.Localize("Remove", this.removeEnumerationItemButton);

        return localizer;
    }

    protected override bool LoadElement(IConcreteDiagramElement item)
    {
        return LoadElement(item.ModelElement);
    }

    /// <summary>
    /// Throws InvalidCastException for any model element that is not a UmlEnumeration.
    /// </summary>
    protected override bool LoadElement(IModelElement item)
    {
        UmlEnumeration element = (UmlEnumeration) item;
        LoadElementWithEnumerationItems(element);
        return true;
    }

    /// <summary>
    /// Starts at row 1 because row 0 is the header row. Rows whose hidden cell is still empty (a
    /// new row nobody typed into) are skipped. Each key is the working copy and each value is the
    /// original from Tag, so for an item added through the Add button the value is null.
    /// </summary>
    public Command GetSaveCommand(IElementWithEnumerationItems element)
    {
        List<Command> commands = new List<Command>();

        Dictionary<EnumerationItemField, EnumerationItemField> enumerationItemChanges = new Dictionary<EnumerationItemField, EnumerationItemField>();
        for (int r = 1; r < enumerationItemsGrid.Data.Rows.Count; r++)
        {
            GridRow row = enumerationItemsGrid.Data.Rows[r];
            if (!row.IsNewRow)
            {
                EnumerationItemField? field = (EnumerationItemField?) row.GetCell(enumerationItemColumn!).Value;
                if (field is not null)
                {
                    enumerationItemChanges.Add(field, (EnumerationItemField) row.Tag!);
                }
            }
        }
        commands.Add(new ChangeEnumerationItemsCommand(element, enumerationItemChanges));

        return new CombinedCommand("EnumerationValuesChanged", commands);
    }

    public void LoadElementWithEnumerationItems(IElementWithEnumerationItems element)
    {
        // Each row gets a copy of the item to edit, so changes touch only the copy until the save
        // command is applied; the original goes to Tag to identify it on save.
        foreach (EnumerationItemField enumerationItem in element.EnumerationItems)
        {
            AddEnumerationItemToGrid(new EnumerationItemField(enumerationItem), enumerationItem);
        }
        // Selects the first data row only when at least one item was loaded; Count 1 means only
        // the header row exists.
        if (enumerationItemsGrid.Data.Rows.Count > 1) enumerationItemsGrid.CurrentRowIndex = 1;
        SetEnumerationItemButtons();
    }

    /// <summary>
    /// Returns null because this page makes no change at the diagram-element level; the
    /// model-element overload below builds the command.
    /// </summary>
    public override Command? GetSaveCommand(ref IConcreteDiagramElement item)
    {
        return null;
    }

    public override Command? GetSaveCommand(ref IModelElement item)
    {
        UmlEnumeration element = (UmlEnumeration) item;
        return GetSaveCommand(element);
    }


    private void addEnumerationItemButton_Click(object sender, EventArgs e)
    {
        using var form = new EnumerationItemEditorForm(Project, new EnumerationItemField("", null));
        form.ShowDialog(this);

        // A cancelled dialog leaves the grid unchanged.
        if (form.DialogResult == DialogResult.OK)
        {
            // A null original marks the row as a new item when GetSaveCommand pairs rows.
            AddEnumerationItemToGrid(form.EnumerationItem!, null);
        }
    }

    private void AddEnumerationItemToGrid(EnumerationItemField enumerationItem, EnumerationItemField? originalEnumerationItem)
    {
        GridRow row = enumerationItemsGrid.AddRow(false);
        row.SetValues(GetValuesForEnumerationItemGrid(enumerationItem));
        row.Tag = originalEnumerationItem;
        enumerationItemsGrid.CurrentRowIndex = row.Index;
    }

    private void removeEnumerationItemButton_Click(object sender, EventArgs e)
    {
        enumerationItemsGrid.RemoveSelectedRows();
    }

    /// <summary>
    /// Index 0 is an empty value for the fixed column. The last entry stores the item object itself
    /// in the hidden EnumItem column.
    /// </summary>
    private object[] GetValuesForEnumerationItemGrid(EnumerationItemField enumerationItem)
    {
        object[] values =
        [
            "",
            enumerationItem.Name!,
            enumerationItem.Value!,
            enumerationItem
        ];
        return values;
    }

    private EnumerationItemField GetEnumerationItemFromRow(GridRow row)
    {
        EnumerationItemField item = new EnumerationItemField("");
        item.Name = (string) row.GetCell(nameColumn!).Value!;
        item.Value = (string) row.GetCell(valueColumn!).Value!;

        return item;
    }

    private object[] GetRowValuesArray(DataGridViewRow row)
    {
        List<object?> values = new List<object?>(row.Cells.Count);
        foreach (DataGridViewCell cell in row.Cells)
        {
            values.Add(cell.Value);
        }
        return values.ToArray()!;
    }


    /// <summary>
    /// Reads SelectedRows[0], so it relies on the button being enabled only when a row is selected
    /// (see SetEnumerationItemButtons). A row without a stored item opens the editor on a blank
    /// field.
    /// </summary>
    private void editEnumerationItemButton_Click(object sender, EventArgs e)
    {
        using var form = new EnumerationItemEditorForm(Project, GetSelectedEnumerationItem());
        form.ShowDialog(this);

        if (form.DialogResult == DialogResult.OK)
        {
            int index = GetSelectedEnumerationItemIndex();
            if (index >= 0)
            {
                // Row values are replaced but Tag is kept, so the row stays paired with its
                // original item on save.
                enumerationItemsGrid.Data.Rows[index].SetValues(GetValuesForEnumerationItemGrid(form.EnumerationItem!));
            }
        }
    }

    /// <summary>
    /// Returns -1 when the selected row has no stored item. In that case the edit result is
    /// discarded.
    /// </summary>
    private int GetSelectedEnumerationItemIndex()
    {
        if (enumerationItemsGrid.SelectedRows[0].GetCell(enumerationItemColumn!).Value == null) return -1;
        return enumerationItemsGrid.SelectedRows[0].Index;
    }

    private EnumerationItemField GetSelectedEnumerationItem()
    {
        EnumerationItemField? item = enumerationItemsGrid.SelectedRows[0].GetCell(enumerationItemColumn!).Value as EnumerationItemField;
        if (item == null) return new EnumerationItemField("");
        return item;
    }

    private void enumerationItemMoveDownButton_Click(object sender, EventArgs e)
    {
        enumerationItemsGrid.MoveDownSelectedRows();
    }

    private void enumerationItemMoveUpButton_Click(object sender, EventArgs e)
    {
        enumerationItemsGrid.MoveUpSelectedRows();
    }

    /// <summary>
    /// Builds a temporary field from the row's Name and Value cells.
    /// </summary>
    private void enumerationItemsGrid_CellEdited(object sender, CellEditedEventArgs e)
    {
        int rowIndex = e.RowIndex;
        EnumerationItemField field = GetEnumerationItemFromRow(enumerationItemsGrid.Data.Rows[rowIndex]);

        EnumerationItemField? existing = enumerationItemsGrid.Data.Rows[rowIndex].GetCell(enumerationItemColumn!).Value as EnumerationItemField;
        if (existing != null)
        {
            // Updates the existing working copy in place, so the object in the hidden column
            // remains the key used on save.
            existing.Name = field.Name;
            existing.Value = field.Value;
        }
        else
        {
            // A row typed into the grid's new-row line has no item yet. Storing one makes
            // GetSaveCommand include it, with a null Tag, as an added item.
            enumerationItemsGrid.Data.Rows[rowIndex].SetCell(enumerationItemColumn!, field);
        }
    }

    private void enumerationItemsGrid_CurrentRowChanged(object sender, EventArgs e)
    {
        SetEnumerationItemButtons();
    }

    private void SetEnumerationItemButtons()
    {
        bool enabled;
        if (enumerationItemsGrid.SelectedRows.Count == 0)
        {
            enabled = false;
        }
        else
        {
            // The header row is excluded: with FixedRows 1, a selection at index 0 disables the
            // buttons, and index 1 enables them unless it is the new-row line.
            enabled = !enumerationItemsGrid.SelectedRows[0].IsNewRow && enumerationItemsGrid.SelectedRows[0].Index >= enumerationItemsGrid.Data.FixedRows;
        }
        this.editEnumerationItemButton.Enabled = enabled;
        this.removeEnumerationItemButton.Enabled = enabled;
    }

    private void enumerationItemsGrid_DataChanged(object sender, EventArgs e)
    {
        // Fires for grid edits, row moves and removals alike, so the page reports any change to
        // the dialog.
        FieldValueChanged();
    }
}
