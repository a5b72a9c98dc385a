/*
 * A property page that shows an element's rules (RuleField objects) in a grid, lets the user add,
 * edit, remove and reorder them, and turns the grid back into a ChangeRulesCommand. On load each
 * rule becomes one row. The visible cells show its name and text, a hidden column holds a new
 * RuleField built from the rule, and the row Tag keeps the rule itself. Cell edits and the editor
 * form change or replace the hidden object, while the Tag stays put. On save each data row yields
 * a pair of hidden object and Tag, which is null for rules added on this page.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using GarreTix.Common.Commands;
using GarreTix.Controls.FastGrid;
using GarreTix.Controls.ThemedControls;
using GarreTix.Controls.Utils;
using GarreTix.Localization;
using ElleRen.Core.Commands;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.Projecting;
using ElleRen.Resources.Properties;

namespace ElleRen.Dialogs.Properties.Fields
{
    using Resources = ElleRen.Resources.Properties.Resources;

    public class ConstraintsControl : PropertiesEditorPage, ILocalizable
    {
        private GridColumn constraintNameColumn;
        private GridColumn constraintTextColumn;
        /// <summary>
        /// Hidden column whose cell holds the row's working RuleField; GetSaveCommand and the edit
        /// handlers read it, so every data row needs one.
        /// </summary>
        private GridColumn constraintColumn;
        private System.Windows.Forms.Button removeConstraintButton;
        private System.Windows.Forms.Button addConstraintButton;
        private System.Windows.Forms.Button editConstraintButton;
        private System.Windows.Forms.Button constraintMoveUpButton;
        private System.Windows.Forms.Button constraintMoveDownButton;
        private GarreTix.Controls.FastGrid.FastGrid constraintsGrid;

        public string LocalizedFormName
        {
            get { return "ConstraintsControl"; }
        }

        public ConstraintsControl(IPropertiesDialog propertiesForm, ElleRen.Core.Projecting.Project project)
            : base(propertiesForm, project)
        {
            // Order matters: InitializeGrids creates the column objects that ApplyLocalization
            // writes headers to, and both need the grid that InitializeComponent builds.
            InitializeComponent();
            InitializeGrids();
            ApplyLocalization();
        }
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The move buttons carry only images, set here once the control loads.
            SetButtonImages();
        }

        private void SetButtonImages()
        {
            constraintMoveDownButton.SetButtonImage(Resources.Down1, this);
            constraintMoveUpButton.SetButtonImage(Resources.Up1, this);
        }

        private void InitializeGrids()
        {
            InitializeConstraintsGrid();
        }
        private void InitializeConstraintsGrid()
        {
            // Row 0 is the header (FixedRows = 1 in the layout); this makes column 0 a fixed
            // column of width 20, which GetValuesForConstraintGrid fills with an empty string.
            constraintsGrid.Data.FixedColumns = 1;
            constraintsGrid.Data.Columns[0].BasicWidth = 20;

            constraintNameColumn = new GridColumn(constraintsGrid.Data, "Name", "");
            constraintNameColumn.IsEditable = true;
            constraintNameColumn.EditorType = ValueEditorType.Normal;
            constraintsGrid.Data.AddColumn(constraintNameColumn);

            constraintTextColumn = new GridColumn(constraintsGrid.Data, "ConstraintText", "");
            constraintTextColumn.IsEditable = true;
            constraintTextColumn.EditorType = ValueEditorType.Normal;
            constraintsGrid.Data.AddColumn(constraintTextColumn);

            // Kept invisible because it carries the RuleField object rather than text.
            constraintColumn = new GridColumn(constraintsGrid.Data, "Constraint", "");
            constraintColumn.Visible = false;
            constraintsGrid.Data.AddColumn(constraintColumn);

        }
        public SpecializedLocalizer ApplyLocalization()
        {
            var localizer = Localizer.Instance.GetControlLocalizer(this);
            // Column headers come from this control's own localizer, and the Add, Edit and Remove
            // captions from the shared global button strings; the move buttons get no caption.
            constraintNameColumn.Header = localizer.Get("NameColumn", true);
            constraintTextColumn.Header = localizer.Get("ConstraintColumn", true);

            var buttonsLocalizer = Localizer.Instance.GetSpecializedLocalizer("Global", "Buttons");
            buttonsLocalizer.Localize("Add", addConstraintButton);
            buttonsLocalizer.Localize("Edit", editConstraintButton);
            buttonsLocalizer.Localize("Remove", removeConstraintButton);
            return localizer;
        }

        #region PropertiesEditorPage Members

        protected override bool LoadElement(Core.Projecting.IConcreteDiagramElement item)
        {
            // Diagram items are handled through their model element, so both overloads end in the
            // same loader.
            return this.LoadElement(item.ModelElement);
        }

        protected override bool LoadElement(Core.Projecting.IModelElement item)
        {
            // The cast throws for an element that is not an IElementWithRules.
            var element = (IElementWithRules)item;
            this.LoadElementWithConstraints(element);
            return true;
        }
        public Command GetSaveCommand(IElementWithRules element)
        {
            var commands = new List<Command>();
            var constraints = new Dictionary<RuleField, RuleField>();
            // Starts at 1 to skip the header row; a placeholder new row is skipped as well.
            for (int i = 1; i < constraintsGrid.Data.Rows.Count; ++i)
            {
                var row = constraintsGrid.Data.Rows[i];
                if (!row.IsNewRow)
                {
                    // The key is the working RuleField from the hidden cell and the value is the
                    // original from the Tag. Dictionary.Add throws on a null or repeated key, so
                    // each data row must hold its own RuleField.
                    constraints.Add((RuleField)row.GetCell(constraintColumn).Value, (RuleField)row.Tag);
                }
            }
            commands.Add(new ChangeRulesCommand(element, constraints));
            return new CombinedCommand("ConstraintsChanged", commands);
        }
        
        public void LoadElementWithConstraints(IElementWithRules element)
        {
            // Each row gets a new RuleField built from the stored rule, so CellEdited changes that
            // object and not the element's rule.
            foreach (RuleField constraint in element.Rules)
            {
                this.AddConstraintToGrid(new RuleField(constraint), constraint);
            }
            // AddConstraintToGrid leaves the last added row current, so this resets it to the
            // first rule: with three rules, rows 1 to 3 hold them and row 1 becomes current. With
            // no rules only the header remains and nothing is chosen.
            if (constraintsGrid.Data.Rows.Count > 1)
                constraintsGrid.CurrentRowIndex = 1;
            SetConstraintButtons();
        }

        public override Command GetSaveCommand(ref IConcreteDiagramElement item)
        {
            // Diagram-level saving yields no command; this page saves only through the
            // model-element overload.
            return null;
        }

        public override Command GetSaveCommand(ref IModelElement item)
        {
            var element = (IElementWithRules)item;
            return this.GetSaveCommand(element);
        }
        #endregion

        private void addConstraintButton_Click(object sender, EventArgs e)
        {
            // The editor starts from a blank rule; on cancel nothing is added.
            using (ConstraintEditorForm form = new ConstraintEditorForm(this.Project, new RuleField("", "")))
            {
                form.ShowDialog(this);
                if (form.DialogResult == DialogResult.OK)
                {
                    // A null Tag marks the row as new, so the save pairs it with no original.
                    this.AddConstraintToGrid(form.Constraint, null);
                }
            }
        }

        /// <summary>
        /// Fills all four cells, keeps the original in Tag and makes the new row current.
        /// </summary>
        private void AddConstraintToGrid(RuleField constraint, RuleField originalConstraint)
        {
            GridRow row = constraintsGrid.AddRow(false);
            row.SetValues(this.GetValuesForConstraintGrid(constraint));
            row.Tag = originalConstraint;
            constraintsGrid.CurrentRowIndex = row.Index;
        }
        private void removeConstraintButton_Click(object sender, EventArgs e)
        {
            // Removed rows drop out of the dictionary that GetSaveCommand builds.
            constraintsGrid.RemoveSelectedRows();
        }

        private object[] GetValuesForConstraintGrid(RuleField constraint)
        {
            // Order must match the grid columns: fixed column 0, then Name, ConstraintText and the
            // hidden Constraint column.
            object[] result = new object[4];
            result[0] = "";
            result[1] = constraint.Name;
            result[2] = constraint.Constraint;
            result[3] = constraint;
            return result;
        }
        private RuleField GetConstraintFromRow(GridRow row)
        {
            // Builds a detached RuleField from the two visible cells; CellEdited then copies its
            // values onward.
            RuleField result = new RuleField("");
            result.Name = (string)row.GetCell(constraintNameColumn).Value;
            result.Constraint = (string)row.GetCell(constraintTextColumn).Value;
            return result;
        }
        object[] GetRowValuesArray(DataGridViewRow row)
        {
            // Collects every cell value in cell order.
            List<object> values = new List<object>(row.Cells.Count);
            foreach (DataGridViewCell cell in row.Cells)
            {
                values.Add(cell.Value);
            }
            return values.ToArray();
        }
        private void editConstraintButton_Click(object sender, EventArgs e)
        {
            // Edit is enabled only when a non-header, non-new row is selected. The form gets that
            // row's working RuleField, or a blank one if the hidden cell is empty.
            using (ConstraintEditorForm form = new ConstraintEditorForm(this.Project, this.GetSelectedConstraint()))
            {
                form.ShowDialog(this);
                if (form.DialogResult == DialogResult.OK)
                {
                    int constraintIndex = this.GetSelectedConstraintIndex();
                    if (constraintIndex >= 0)
                    {
                        // Replaces all four cells, hidden object included, with the form's result.
                        // The Tag is untouched, so the row still pairs with the same original on
                        // save.
                        constraintsGrid.Data.Rows[constraintIndex].SetValues(this.GetValuesForConstraintGrid(form.Constraint));
                    }
                }
            }
        }

        private int GetSelectedConstraintIndex()
        {
            // Reads only the first selected row and returns -1 when its hidden cell is empty, so
            // Edit then changes nothing.
            if (constraintsGrid.SelectedRows[0].GetCell(constraintColumn).Value == null)
                return -1;
            else
                return constraintsGrid.SelectedRows[0].Index;
        }
        private RuleField GetSelectedConstraint()
        {
            RuleField field = constraintsGrid.SelectedRows[0].GetCell(constraintColumn).Value as RuleField;
            if (field == null)
                return new RuleField("");
            else
                return field;
        }

        private void constraintMoveDownButton_Click(object sender, EventArgs e)
        {
            constraintsGrid.MoveDownSelectedRows();
        }

        private void constraintMoveUpButton_Click(object sender, EventArgs e)
        {
            constraintsGrid.MoveUpSelectedRows();
        }

        private void constraintsGrid_CellEdited(object sender, CellEditedEventArgs e)
        {
            int row = e.RowIndex;
            RuleField field = this.GetConstraintFromRow(constraintsGrid.Data.Rows[row]);
            // An existing working object is updated in place, so GetSaveCommand still finds the
            // same key; a row without one stores the freshly built RuleField.
            if (constraintsGrid.Data.Rows[row].GetCell(constraintColumn).Value is RuleField)
            {
                RuleField originalField = (RuleField)constraintsGrid.Data.Rows[row].GetCell(constraintColumn).Value;
                originalField.Name = field.Name;
                originalField.Constraint = field.Constraint;
            }
            else
            {
                constraintsGrid.Data.Rows[row].SetCell(constraintColumn, field);
            }

        }

        private void constraintsGrid_CurrentRowChanged(object sender, EventArgs e)
        {
            SetConstraintButtons();
        }

        private void SetConstraintButtons()
        {
            bool enabledBtns = true;
            if (constraintsGrid.SelectedRows.Count == 0)
            {
                enabledBtns = false;
            }
            else
            {
                // Index > FixedRows - 1 excludes the header: with FixedRows = 1, row 0 disables
                // Edit and Remove and row 1 upward enables them.
                enabledBtns = !constraintsGrid.SelectedRows[0].IsNewRow && (constraintsGrid.SelectedRows[0].Index > constraintsGrid.Data.FixedRows - 1);
            }
            editConstraintButton.Enabled = enabledBtns;
            removeConstraintButton.Enabled = enabledBtns;

        }

        private void constraintsGrid_DataChanged(object sender, EventArgs e)
        {
            // Any grid data change, including moves and removals, is reported to the base page.
            this.FieldValueChanged();
        }



        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// FixedColumns = 0 set in this layout is later replaced by 1 in InitializeConstraintsGrid.
        /// </summary>
        private void InitializeComponent()
        {
            this.removeConstraintButton = new System.Windows.Forms.Button();
            this.addConstraintButton = new System.Windows.Forms.Button();
            this.constraintsGrid = new GarreTix.Controls.FastGrid.FastGrid();
            this.constraintMoveUpButton = new System.Windows.Forms.Button();
            this.constraintMoveDownButton = new System.Windows.Forms.Button();
            this.editConstraintButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // removeConstraintButton
            // 
            this.removeConstraintButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.removeConstraintButton.Location = new System.Drawing.Point(312, 61);
            this.removeConstraintButton.Name = "removeConstraintButton";
            this.removeConstraintButton.Size = new System.Drawing.Size(75, 23);
            this.removeConstraintButton.TabIndex = 3;
            this.removeConstraintButton.Text = "&Remove";
            this.removeConstraintButton.UseVisualStyleBackColor = true;
            this.removeConstraintButton.Click += new System.EventHandler(this.removeConstraintButton_Click);
            // 
            // addConstraintButton
            // 
            this.addConstraintButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.addConstraintButton.Location = new System.Drawing.Point(312, 3);
            this.addConstraintButton.Name = "addConstraintButton";
            this.addConstraintButton.Size = new System.Drawing.Size(75, 23);
            this.addConstraintButton.TabIndex = 1;
            this.addConstraintButton.Text = "&Add";
            this.addConstraintButton.UseVisualStyleBackColor = true;
            this.addConstraintButton.Click += new System.EventHandler(this.addConstraintButton_Click);
            // 
            // constraintsGrid
            // 
            this.constraintsGrid.AllowAddNewRow = false;
            this.constraintsGrid.AllowColumnDrag = false;
            this.constraintsGrid.AllowDeleteRow = false;
            this.constraintsGrid.AllowEditing = true;
            this.constraintsGrid.AllowMultiSelect = true;
            this.constraintsGrid.AllowRowDrag = true;
            this.constraintsGrid.AllowRowResizing = false;
            this.constraintsGrid.AllowSort = true;
            this.constraintsGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.constraintsGrid.BackColor = System.Drawing.SystemColors.Window;
            this.constraintsGrid.ColumnAutoSize = false;
            this.constraintsGrid.DefaultRowHeight = 25;
            this.constraintsGrid.EditStyle = GarreTix.Controls.FastGrid.EditStyle.FieldEditor;
            this.constraintsGrid.ExtendLastColumn = false;
            this.constraintsGrid.FixedCellEditStyle = ((GarreTix.Controls.FastGrid.EditStyle)(-1));
            this.constraintsGrid.FixedColumns = 0;
            this.constraintsGrid.FixedRows = 1;
            this.constraintsGrid.Location = new System.Drawing.Point(6, 3);
            this.constraintsGrid.Name = "constraintsGrid";
            this.constraintsGrid.OffsetOnlyTreeColumn = false;
            this.constraintsGrid.ShowColumnLines = true;
            this.constraintsGrid.ShowRowLines = true;
            this.constraintsGrid.Size = new System.Drawing.Size(300, 325);
            this.constraintsGrid.TabIndex = 8;
            this.constraintsGrid.VerticalTextInColumns = false;
            this.constraintsGrid.DataChanged += new System.EventHandler(this.constraintsGrid_DataChanged);
            this.constraintsGrid.CurrentRowChanged += new System.EventHandler(this.constraintsGrid_CurrentRowChanged);
            this.constraintsGrid.CellEdited += new GarreTix.Controls.FastGrid.FastGrid.CellEditedEventHandler(this.constraintsGrid_CellEdited);
            // 
            // constraintMoveUpButton
            // 
            this.constraintMoveUpButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.constraintMoveUpButton.Location = new System.Drawing.Point(312, 276);
            this.constraintMoveUpButton.Name = "constraintMoveUpButton";
            this.constraintMoveUpButton.Size = new System.Drawing.Size(35, 23);
            this.constraintMoveUpButton.TabIndex = 7;
            this.constraintMoveUpButton.UseVisualStyleBackColor = true;
            this.constraintMoveUpButton.Click += new System.EventHandler(this.constraintMoveUpButton_Click);
            // 
            // constraintMoveDownButton
            // 
            this.constraintMoveDownButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.constraintMoveDownButton.Location = new System.Drawing.Point(312, 305);
            this.constraintMoveDownButton.Name = "constraintMoveDownButton";
            this.constraintMoveDownButton.Size = new System.Drawing.Size(35, 23);
            this.constraintMoveDownButton.TabIndex = 6;
            this.constraintMoveDownButton.UseVisualStyleBackColor = true;
            this.constraintMoveDownButton.Click += new System.EventHandler(this.constraintMoveDownButton_Click);
            // 
            // editConstraintButton
            // 
            this.editConstraintButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.editConstraintButton.Enabled = false;
            this.editConstraintButton.Location = new System.Drawing.Point(312, 32);
            this.editConstraintButton.Name = "editConstraintButton";
            this.editConstraintButton.Size = new System.Drawing.Size(75, 23);
            this.editConstraintButton.TabIndex = 2;
            this.editConstraintButton.Text = "&Edit";
            this.editConstraintButton.UseVisualStyleBackColor = true;
            this.editConstraintButton.Click += new System.EventHandler(this.editConstraintButton_Click);
            // 
            // ConstraintsControl
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.constraintsGrid);
            this.Controls.Add(this.constraintMoveUpButton);
            this.Controls.Add(this.constraintMoveDownButton);
            this.Controls.Add(this.addConstraintButton);
            this.Controls.Add(this.editConstraintButton);
            this.Controls.Add(this.removeConstraintButton);
            this.Name = "ConstraintsControl";
            this.Size = new System.Drawing.Size(390, 328);
            this.ResumeLayout(false);

        }
    }
}
