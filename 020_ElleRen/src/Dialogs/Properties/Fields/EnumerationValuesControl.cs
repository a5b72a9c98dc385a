/*
 * Edits the item list of an enumeration model element in a grid of name and value rows, then turns
 * the edits into one save command. Loading puts a copy of each model item into a hidden grid
 * column and keeps the model item in the row's Tag, so edits made in the grid cells or in the item
 * dialog change only the copies. GetSaveCommand later pairs each copy with its original, which is
 * null for added rows, and passes that map to ChangeEnumerationItemsCommand inside a
 * CombinedCommand. Button state is recomputed whenever the current row changes, and every grid
 * data change is reported through FieldValueChanged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GarreTix.Controls.FastGrid;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.Projecting;
using GarreTix.Localization;
using GarreTix.Common.Commands;
using ElleRen.Core.Commands;

namespace ElleRen.Dialogs.Properties.Fields
{
    public class EnumerationValuesControl : PropertiesEditorPage, ILocalizable
    {
        /// <summary>
        /// Grid columns built in InitializeEnumerationItemsGrid; ApplyLocalization reads the name
        /// and value columns, so they must exist before it runs.
        /// </summary>
        private GridColumn valueColumn;
        private GridColumn nameColumn;
        /// <summary>
        /// Hidden column holding each row's working EnumerationItemField. Rows keep their model
        /// original in Tag instead.
        /// </summary>
        private GridColumn enumerationItemColumn;
        public string LocalizedFormName
        {
            get { return "EnumerationValuesControl"; }
        }
        public EnumerationValuesControl(ItemPropertiesForm propertiesForm, Project project)
            : base(propertiesForm, project)
        {
            // Order matters: the designer creates the grid, InitializeGrids adds the columns, and
            // only then can ApplyLocalization set their headers without hitting null columns.
            InitializeComponent();
            InitializeGrids();
            ApplyLocalization();
        }
        private void InitializeGrids()
        {
            InitializeEnumerationItemsGrid();
        }
        private void InitializeEnumerationItemsGrid()
        {
            // Column 0 becomes a narrow 20-pixel fixed leading column.
            // GetValuesForEnumerationItemGrid fills it with an empty string, so each row's values
            // start one column to the right.
            this.enumerationItemsGrid.Data.FixedColumns = 1;
            this.enumerationItemsGrid.Data.Columns[0].BasicWidth = 20;

            this.nameColumn = new GridColumn(enumerationItemsGrid.Data, "Name", "");
            this.nameColumn.IsEditable = true;
            this.nameColumn.EditorType = ValueEditorType.SingleLine;
            this.enumerationItemsGrid.Data.AddColumn(nameColumn);

            this.valueColumn = new GridColumn(enumerationItemsGrid.Data, "Value", "");
            this.valueColumn.IsEditable = true;
            this.valueColumn.EditorType = ValueEditorType.SingleLine;
            this.enumerationItemsGrid.Data.AddColumn(valueColumn);

            // Not shown to the user. It carries the working item object that GetSaveCommand and
            // the edit handlers read back.
            enumerationItemColumn = new GridColumn(enumerationItemsGrid.Data, "EnumItem", "");
            this.enumerationItemColumn.Visible = false;
            this.enumerationItemsGrid.Data.AddColumn(enumerationItemColumn);
        }

        /// <summary>
        /// Column headers come from this control's own localizer, and the button captions come from
        /// the shared Global/Buttons set. The control localizer is what gets returned.
        /// </summary>
        public GarreTix.Localization.SpecializedLocalizer ApplyLocalization()
        {
            SpecializedLocalizer localizer = Localizer.Instance.GetControlLocalizer(this);
            this.nameColumn.Header = localizer.Get("NameColumn", true);
            this.valueColumn.Header = localizer.Get("ValueColumn", true);

            SpecializedLocalizer globalLocalizer = Localizer.Instance.GetSpecializedLocalizer("Global", "Buttons");
            globalLocalizer.Localize("Add", this.addEnumerationItemButton);
            globalLocalizer.Localize("Edit", this.editEnumerationItemButton);
            globalLocalizer.Localize("Remove", this.removeEnumerationItemButton);

            return localizer;
        }

        protected override bool LoadElement(IConcreteDiagramElement item)
        {
            // Diagram elements are handled by loading their underlying model element.
            return LoadElement(item.ModelElement);
        }

        protected override bool LoadElement(IModelElement item)
        {
            // The cast throws InvalidCastException for any model element that is not a
            // UmlEnumeration.
            UmlEnumeration element = (UmlEnumeration)item;
            LoadElementWithEnumerationItems(element);
            return true;
        }

        public GarreTix.Common.Commands.Command GetSaveCommand(IElementWithEnumerationItems element)
        {
            List<Command> commands = new List<Command>();
            Dictionary<EnumerationItemField, EnumerationItemField> changes = new Dictionary<EnumerationItemField, EnumerationItemField>();

            // Starts at 1 to skip the fixed header row and walks the rows in their current
            // displayed order, which sorting, dragging or moving may have changed. The placeholder
            // new row is skipped.
            for (int i = 1; i < enumerationItemsGrid.Data.Rows.Count; i++)
            {
                GridRow row = enumerationItemsGrid.Data.Rows[i];
                if (!row.IsNewRow)
                {
                    // Key is the working copy from the hidden column and the value is the model
                    // original from Tag, which is null for rows added in this page. Dictionary.Add
                    // throws on a null or repeated key, so every non-new row needs its own item in
                    // the hidden cell.
                    changes.Add((EnumerationItemField)row.GetCell(this.enumerationItemColumn).Value, (EnumerationItemField)row.Tag);
                }
            }
            commands.Add(new ChangeEnumerationItemsCommand(element, changes));
            return new CombinedCommand("EnumerationValuesChanged", commands);
        }

        public void LoadElementWithEnumerationItems(IElementWithEnumerationItems element)
        {
            foreach (EnumerationItemField enumerationItem in element.EnumerationItems)
            {
                // Each grid row gets a copy of the model item, so grid edits stay apart from the
                // model until the save command runs.
                AddEnumerationItemToGrid(new EnumerationItemField(enumerationItem), enumerationItem);
            }
            // Row 0 is the header. With at least one item, row 1 becomes current, so the first
            // item starts out selected.
            if (enumerationItemsGrid.Data.Rows.Count > 1)
            {
                enumerationItemsGrid.CurrentRowIndex = 1;
            }
            SetEnumerationItemButtons();
        }
        /// <summary>
        /// Returns null, so this page adds no command when saving through the diagram-element path.
        /// </summary>
        public override GarreTix.Common.Commands.Command GetSaveCommand(ref IConcreteDiagramElement item)
        {
            return null;
        }

        public override GarreTix.Common.Commands.Command GetSaveCommand(ref IModelElement item)
        {
            UmlEnumeration element = (UmlEnumeration)item;
            return GetSaveCommand(element);
        }

        private void addEnumerationItemButton_Click(object sender, EventArgs e)
        {
            // The dialog starts from an item with an empty name and a null value.
            EnumerationItemEditorForm form = new EnumerationItemEditorForm(this.Project, new EnumerationItemField("", (string)null));
            form.ShowDialog(this);
            if (form.DialogResult == DialogResult.OK)
            {
                // Passes a null original, so GetSaveCommand maps this row to null, meaning the
                // item has no model counterpart.
                AddEnumerationItemToGrid(form.EnumerationItem, null);
            }
        }

        private void AddEnumerationItemToGrid(EnumerationItemField enumerationItem, EnumerationItemField originalEnumerationItem)
        {
            // The new row becomes current, which raises CurrentRowChanged and updates the button
            // state.
            GridRow row = this.enumerationItemsGrid.AddRow(false);
            row.SetValues(GetValuesForEnumerationItemGrid(enumerationItem));
            row.Tag = originalEnumerationItem;
            this.enumerationItemsGrid.CurrentRowIndex = row.Index;
        }

        private void removeEnumerationItemButton_Click(object sender, EventArgs e)
        {
            this.enumerationItemsGrid.RemoveSelectedRows();
        }

        private object[] GetValuesForEnumerationItemGrid(EnumerationItemField enumerationItem)
        {
            // The order must match the grid columns: the fixed leading column, then name, value
            // and the hidden item. The item object itself goes into the hidden cell.
            return new object[] { "", enumerationItem.Name, enumerationItem.Value, enumerationItem };
        }

        private EnumerationItemField GetEnumerationItemFromRow(GridRow row)
        {
            // Builds a detached item from the visible name and value cells only. The hidden cell
            // and Tag are not read.
            EnumerationItemField field = new EnumerationItemField("");
            field.Name = (string)row.GetCell(this.nameColumn).Value;
            field.Value = (string)row.GetCell(this.valueColumn).Value;
            return field;
        }

        private object[] GetRowValuesArray(DataGridViewRow row)
        {
            // Copies the row's cell values into an array in column order.
            List<object> values = new List<object>(row.Cells.Count);
            foreach (DataGridViewCell cell in row.Cells)
            {
                values.Add(cell.Value);
            }
            return values.ToArray();
        }

        private void editEnumerationItemButton_Click(object sender, EventArgs e)
        {
            // GetSelectedEnumerationItem falls back to a fresh empty item when the selected row
            // has no hidden item, so the dialog always receives an object.
            EnumerationItemEditorForm form = new EnumerationItemEditorForm(this.Project, GetSelectedEnumerationItem());
            form.ShowDialog(this);
            if (form.DialogResult == DialogResult.OK)
            {
                // A row without a hidden item gives -1 and is left unchanged. Otherwise the
                // dialog's item replaces the hidden cell, while Tag keeps the original for saving.
                int itemIndex = GetSelectedEnumerationItemIndex();
                if (itemIndex >= 0)
                {
                    this.enumerationItemsGrid.Data.Rows[itemIndex].SetValues(GetValuesForEnumerationItemGrid(form.EnumerationItem));
                }
            }
        }
        private int GetSelectedEnumerationItemIndex()
        {
            // Reads SelectedRows[0], so at least one row must be selected.
            // SetEnumerationItemButtons disables Edit when nothing is selected.
            if (this.enumerationItemsGrid.SelectedRows[0].GetCell(this.enumerationItemColumn).Value == null)
            {
                return -1;
            }
            return this.enumerationItemsGrid.SelectedRows[0].Index;
        }
        private EnumerationItemField GetSelectedEnumerationItem()
        {
            EnumerationItemField enumerationItemField = this.enumerationItemsGrid.SelectedRows[0].GetCell(this.enumerationItemColumn).Value as EnumerationItemField;
            if (enumerationItemField == null)
            {
                return new EnumerationItemField("");
            }
            return enumerationItemField;
        }

        private void enumerationItemMoveDownButton_Click(object sender, EventArgs e)
        {
            this.enumerationItemsGrid.MoveDownSelectedRows();
        }

        private void enumerationItemMoveUpButton_Click(object sender, EventArgs e)
        {
            this.enumerationItemsGrid.MoveUpSelectedRows();
        }

        private void enumerationItemsGrid_CellEdited(object sender, CellEditedEventArgs e)
        {
            int rowIndex = e.RowIndex;
            EnumerationItemField field = GetEnumerationItemFromRow(this.enumerationItemsGrid.Data.Rows[rowIndex]);
            // A row that already has a working item is updated in place, so the object
            // GetSaveCommand uses as a key stays the same. A row typed into the new-row line has
            // no item yet and gets a freshly built one here.
            if (this.enumerationItemsGrid.Data.Rows[rowIndex].GetCell(this.enumerationItemColumn).Value is EnumerationItemField)
            {
                EnumerationItemField field2 = (EnumerationItemField)this.enumerationItemsGrid.Data.Rows[rowIndex].GetCell(this.enumerationItemColumn).Value;
                field2.Name = field.Name;
                field2.Value = field.Value;
            }
            else
            {
                this.enumerationItemsGrid.Data.Rows[rowIndex].SetCell(this.enumerationItemColumn, field);
            }
        }

        private void enumerationItemsGrid_CurrentRowChanged(object sender, EventArgs e)
        {
            SetEnumerationItemButtons();
        }

        private void SetEnumerationItemButtons()
        {
            bool enumButtonsVisible;
            // Edit and Remove are enabled only for a selected data row. Example: with FixedRows =
            // 1, a selection on row 0, or on the placeholder new row, disables both buttons.
            if (this.enumerationItemsGrid.SelectedRows.Count == 0)
            {
                enumButtonsVisible = false;
            }
            else
            {
                enumButtonsVisible = !this.enumerationItemsGrid.SelectedRows[0].IsNewRow
                    && this.enumerationItemsGrid.SelectedRows[0].Index >= this.enumerationItemsGrid.Data.FixedRows;
            }
            this.editEnumerationItemButton.Enabled = enumButtonsVisible;
            this.removeEnumerationItemButton.Enabled = enumButtonsVisible;
        }

        private void enumerationItemsGrid_DataChanged(object sender, EventArgs e)
        {
            // Every change to the grid data is reported to the base page through
            // FieldValueChanged.
            FieldValueChanged();
        }
        #region Component Designer generated code
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Releases the designer's component container, when one exists, before the base
            // control disposes.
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
            this.removeEnumerationItemButton = new System.Windows.Forms.Button();
            this.addEnumerationItemButton = new System.Windows.Forms.Button();
            this.enumerationItemsGrid = new GarreTix.Controls.FastGrid.FastGrid();
            this.enumerationItemMoveUpButton = new System.Windows.Forms.Button();
            this.enumerationItemMoveDownButton = new System.Windows.Forms.Button();
            this.editEnumerationItemButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // removeEnumerationItemButton
            // 
            this.removeEnumerationItemButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.removeEnumerationItemButton.Location = new System.Drawing.Point(312, 61);
            this.removeEnumerationItemButton.Name = "removeEnumerationItemButton";
            this.removeEnumerationItemButton.Size = new System.Drawing.Size(75, 23);
            this.removeEnumerationItemButton.TabIndex = 3;
            this.removeEnumerationItemButton.Text = "&Remove";
            this.removeEnumerationItemButton.UseVisualStyleBackColor = true;
            this.removeEnumerationItemButton.Click += new System.EventHandler(this.removeEnumerationItemButton_Click);
            // 
            // addEnumerationItemButton
            // 
            this.addEnumerationItemButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.addEnumerationItemButton.Location = new System.Drawing.Point(312, 3);
            this.addEnumerationItemButton.Name = "addEnumerationItemButton";
            this.addEnumerationItemButton.Size = new System.Drawing.Size(75, 23);
            this.addEnumerationItemButton.TabIndex = 1;
            this.addEnumerationItemButton.Text = "&Add";
            this.addEnumerationItemButton.UseVisualStyleBackColor = true;
            this.addEnumerationItemButton.Click += new System.EventHandler(this.addEnumerationItemButton_Click);
            // 
            // enumerationItemsGrid
            // 
            this.enumerationItemsGrid.AllowAddNewRow = true;
            this.enumerationItemsGrid.AllowColumnDrag = false;
            this.enumerationItemsGrid.AllowMultiSelect = true;
            this.enumerationItemsGrid.AllowRowDrag = true;
            this.enumerationItemsGrid.AllowSort = true;
            this.enumerationItemsGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.enumerationItemsGrid.BackColor = System.Drawing.SystemColors.Window;
            this.enumerationItemsGrid.CurrentColumnIndex = 0;
            this.enumerationItemsGrid.CurrentRowIndex = 1;
            this.enumerationItemsGrid.EditStyle = GarreTix.Controls.FastGrid.EditStyle.Grid;
            this.enumerationItemsGrid.FixedCellEditStyle = ((GarreTix.Controls.FastGrid.EditStyle)(-1));
            this.enumerationItemsGrid.FixedColumns = 0;
            this.enumerationItemsGrid.FixedRows = 1;
            this.enumerationItemsGrid.Location = new System.Drawing.Point(6, 3);
            this.enumerationItemsGrid.Name = "enumerationItemsGrid";
            this.enumerationItemsGrid.OffsetX = 0;
            this.enumerationItemsGrid.OffsetY = 0;
            this.enumerationItemsGrid.Size = new System.Drawing.Size(300, 325);
            this.enumerationItemsGrid.TabIndex = 8;
            this.enumerationItemsGrid.DataChanged += new System.EventHandler(this.enumerationItemsGrid_DataChanged);
            this.enumerationItemsGrid.CurrentRowChanged += new System.EventHandler(this.enumerationItemsGrid_CurrentRowChanged);
            this.enumerationItemsGrid.CellEdited += new GarreTix.Controls.FastGrid.FastGrid.CellEditedEventHandler(this.enumerationItemsGrid_CellEdited);
            // 
            // enumerationItemMoveUpButton
            // 
            this.enumerationItemMoveUpButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.enumerationItemMoveUpButton.Image = global::ElleRen.Properties.Resources.MoveUp;
            this.enumerationItemMoveUpButton.Location = new System.Drawing.Point(352, 305);
            this.enumerationItemMoveUpButton.Name = "enumerationItemMoveUpButton";
            this.enumerationItemMoveUpButton.Size = new System.Drawing.Size(35, 23);
            this.enumerationItemMoveUpButton.TabIndex = 7;
            this.enumerationItemMoveUpButton.UseVisualStyleBackColor = true;
            this.enumerationItemMoveUpButton.Click += new System.EventHandler(this.enumerationItemMoveUpButton_Click);
            // 
            // enumerationItemMoveDownButton
            // 
            this.enumerationItemMoveDownButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.enumerationItemMoveDownButton.Image = global::ElleRen.Properties.Resources.MoveDown;
            this.enumerationItemMoveDownButton.Location = new System.Drawing.Point(312, 305);
            this.enumerationItemMoveDownButton.Name = "enumerationItemMoveDownButton";
            this.enumerationItemMoveDownButton.Size = new System.Drawing.Size(35, 23);
            this.enumerationItemMoveDownButton.TabIndex = 6;
            this.enumerationItemMoveDownButton.UseVisualStyleBackColor = true;
            this.enumerationItemMoveDownButton.Click += new System.EventHandler(this.enumerationItemMoveDownButton_Click);
            // 
            // editEnumerationItemButton
            // 
            this.editEnumerationItemButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.editEnumerationItemButton.Enabled = false;
            this.editEnumerationItemButton.Location = new System.Drawing.Point(312, 32);
            this.editEnumerationItemButton.Name = "editEnumerationItemButton";
            this.editEnumerationItemButton.Size = new System.Drawing.Size(75, 23);
            this.editEnumerationItemButton.TabIndex = 2;
            this.editEnumerationItemButton.Text = "&Edit";
            this.editEnumerationItemButton.UseVisualStyleBackColor = true;
            this.editEnumerationItemButton.Click += new System.EventHandler(this.editEnumerationItemButton_Click);
            // 
            // EnumerationValuesControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.enumerationItemsGrid);
            this.Controls.Add(this.enumerationItemMoveUpButton);
            this.Controls.Add(this.enumerationItemMoveDownButton);
            this.Controls.Add(this.addEnumerationItemButton);
            this.Controls.Add(this.editEnumerationItemButton);
            this.Controls.Add(this.removeEnumerationItemButton);
            this.Name = "EnumerationValuesControl";
            this.Size = new System.Drawing.Size(390, 328);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Button removeEnumerationItemButton;
        private System.Windows.Forms.Button addEnumerationItemButton;
        private System.Windows.Forms.Button editEnumerationItemButton;
        private System.Windows.Forms.Button enumerationItemMoveUpButton;
        private System.Windows.Forms.Button enumerationItemMoveDownButton;
        /// <summary>
        /// Main item grid. It allows sorting, dragging and multi-select, and it adds a new-row line
        /// after the data rows.
        /// </summary>
        private GarreTix.Controls.FastGrid.FastGrid enumerationItemsGrid;


    }
}
