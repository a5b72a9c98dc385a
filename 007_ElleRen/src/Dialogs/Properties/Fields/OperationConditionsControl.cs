/*
 * Shows a list of condition strings in an editable one-column grid and returns them as a list. The
 * constructor builds the designer controls, adds the text column after a narrow fixed column and
 * localizes the control. A caller then fills the grid with SetConditions and later reads it back
 * with GetConditions. Buttons add, remove and reorder rows through the grid's own methods, and any
 * grid data change sets the wasChanged flag that callers read through WasChanged.
 */
using GarreTix.Controls.FastGrid;
using GarreTix.Controls.Utils;
using GarreTix.Localization;
using ElleRen.Core.Projecting;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace ElleRen.Dialogs.Properties.Fields
{
    public class OperationConditionsControl : UserControl, ILocalizable
    {
        private Project project;
        private GridColumn conditionColumn;
        private Button moveUpButton;
        private Button moveDownButton;
        private Button editButton;
        private Button removeButton;
        private FastGrid conditionsGrid;
        private Button addButton;
        /// <summary>
        /// Set to true by NotifyChange; only the protected WasChanged setter can clear it again.
        /// </summary>
        private bool wasChanged = false;
        /// <summary>
        /// Raised by SetConditions while it fills the grid, and exposed to callers through
        /// Initializing.
        /// </summary>
        private bool initializing = false;
        private System.ComponentModel.IContainer components = null;

        public string LocalizedFormName
        {
            get
            {
                return "OperationConditionsControl";
            }
        }

        [System.ComponentModel.DesignerSerializationVisibility
             (System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public Project Project
        {
            get
            {
                return project;
            }
            set
            {
                project = value;
            }
        }

        [System.ComponentModel.DesignerSerializationVisibility
             (System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public bool WasChanged
        {
            get
            {
                return wasChanged;
            }
            protected set
            {
                wasChanged = value;
                // Assigning true also runs NotifyChange, which sets the same field again;
                // assigning false just clears it.
                if (wasChanged)
                {
                    NotifyChange();
                }
            }
        }

        [System.ComponentModel.DesignerSerializationVisibility
             (System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public bool Initializing
        {
            get
            {
                return initializing;
            }
            private set
            {
                initializing = value;
            }
        }

        #region Constructors

        public OperationConditionsControl(IPropertiesDialog propertiesForm, Project project)
        {
            this.project = project;
            InitializeComponent();
            // InitializeGrid needs the conditionsGrid that InitializeComponent creates, and
            // ApplyLocalization must come after it because it writes the header of
            // conditionColumn.
            InitializeGrid();
            ApplyLocalization();
        }

        #endregion Constructors

        #region Controls events

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // These images replace the ones InitializeComponent loaded from the resource manager.
            SetButtonImages();
        }

        /// <summary>
        /// Sets the images assigned to the buttons.
        /// </summary>
        private void SetButtonImages()
        {
            ControlUtils.SetButtonImage(moveDownButton, ElleRen.Resources.Properties.Resources.Down1, this);
            ControlUtils.SetButtonImage(moveUpButton, ElleRen.Resources.Properties.Resources.Up1, this);
        }

        /// <summary>
        /// Initializes the grid.
        /// </summary>
        private void InitializeGrid()
        {
            // Column 0 is the fixed row-header column, kept 20 wide; the condition column is
            // appended after it and becomes column 1.
            conditionsGrid.Data.FixedColumns = 1;
            conditionsGrid.Data.Columns[0].BasicWidth = 20;
            conditionColumn = new GridColumn(conditionsGrid.Data, "Condition", "");
            conditionColumn.IsEditable = true;
            conditionColumn.EditorType = ValueEditorType.TextWithSymbols;
            conditionsGrid.Data.AddColumn(conditionColumn);
        }

        private void AddButton_Click(object sender, EventArgs e)
        {
            conditionsGrid.AddRowAndEdit();
        }

        private void EditButton_Click(object sender, EventArgs e)
        {
            conditionsGrid.RemoveSelectedRows();
        }

        private void RemoveButton_Click(object sender, EventArgs e)
        {
            conditionsGrid.RemoveSelectedRows();
        }

        private void MoveDownButton_Click(object sender, EventArgs e)
        {
            conditionsGrid.MoveDownSelectedRows();
        }

        private void MoveUpButton_Click(object sender, EventArgs e)
        {
            conditionsGrid.MoveUpSelectedRows();
        }

        private void ConditionsGrid_DataChanged(object sender, EventArgs e)
        {
            NotifyChange();
        }

        #endregion Controls events

        #region Methods

        public void SetConditions(IEnumerable<string> conditions)
        {
            // Rows are appended after any already present, since the grid is not cleared first.
            initializing = true;
            foreach (string condition in conditions)
            {
                AddConditionToGrid(condition);
            }
            // Row 0 is the fixed header row (FixedRows is 1), so a count above 1 means a row
            // follows it; for example, three conditions give four rows, and row 1, the first
            // condition, becomes current.
            if (conditionsGrid.Data.Rows.Count > 1)
                conditionsGrid.CurrentRowIndex = 1;
            initializing = false;
        }

        private void AddConditionToGrid(string condition)
        {
            // The first value goes to the fixed column and is left empty; the second fills the
            // condition column.
            conditionsGrid.AddRow(null, condition);
        }

        public List<string> GetConditions()
        {
            List<string> list = new List<string>();
            // Starting at 1 skips the header row.
            for (int i = 1; i < conditionsGrid.Data.Rows.Count; i++)
            {
                GridRow gridRow = conditionsGrid.Data.Rows[i];
                // The grid's blank entry row for adding new items is not returned as a condition.
                if (gridRow.IsNewRow) continue;
                // A cell whose value is not a string adds null to the list rather than being
                // skipped.
                string condition = gridRow.GetCell(conditionColumn).Value as string;
                list.Add(condition);
            }
            return list;
        }

        public SpecializedLocalizer ApplyLocalization()
        {
            SpecializedLocalizer localizer = Localizer.Instance.GetControlLocalizer(this);

            // Only the column header is set by key here; AutoLocalizeControl then handles the
            // child controls.
            conditionColumn.Header = localizer.Get("ConditionColumn", true);

            localizer.AutoLocalizeControl(this);
            return localizer;
        }

        #endregion Methods

        #region Event raising methods

        private void NotifyChange()
        {
            wasChanged = true;
        }

        #endregion Event raising methods

        #region Component Designer generated code

        protected override void Dispose(bool disposing)
        {
            // Only the components container is disposed here; the base call releases the child
            // controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the grid on the left, stretching with the control, with add, edit and remove at
        /// top right and the two move buttons at bottom right.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OperationConditionsControl));
            this.moveUpButton = new Button();
            this.moveDownButton = new Button();
            this.editButton = new Button();
            this.removeButton = new Button();
            this.conditionsGrid = new FastGrid();
            this.addButton = new Button();
            this.SuspendLayout();
            // 
            // moveUpButton
            // 
            this.moveUpButton.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.moveUpButton.Image = ((Image)(resources.GetObject("moveUpButton.Image")));
            this.moveUpButton.Location = new Point(433, 435);
            this.moveUpButton.Name = "moveUpButton";
            this.moveUpButton.Size = new Size(35, 23);
            this.moveUpButton.TabIndex = 18;
            this.moveUpButton.UseVisualStyleBackColor = true;
            this.moveUpButton.Click += new EventHandler(this.MoveUpButton_Click);
            // 
            // moveDownButton
            // 
            this.moveDownButton.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.moveDownButton.Image = ((Image)(resources.GetObject("moveDownButton.Image")));
            this.moveDownButton.Location = new Point(393, 435);
            this.moveDownButton.Name = "moveDownButton";
            this.moveDownButton.Size = new Size(35, 23);
            this.moveDownButton.TabIndex = 17;
            this.moveDownButton.UseVisualStyleBackColor = true;
            this.moveDownButton.Click += new EventHandler(this.MoveDownButton_Click);
            // 
            // editButton
            // 
            this.editButton.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.editButton.Location = new Point(393, 32);
            this.editButton.Name = "editButton";
            this.editButton.Size = new Size(75, 23);
            this.editButton.TabIndex = 15;
            this.editButton.Text = "%%Buttons.Edit";
            this.editButton.UseVisualStyleBackColor = true;
            this.editButton.Click += new EventHandler(this.EditButton_Click);
            // 
            // removeButton
            // 
            this.removeButton.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.removeButton.Location = new Point(393, 61);
            this.removeButton.Name = "removeButton";
            this.removeButton.Size = new Size(75, 23);
            this.removeButton.TabIndex = 16;
            this.removeButton.Text = "%%Buttons.Remove";
            this.removeButton.UseVisualStyleBackColor = true;
            this.removeButton.Click += new EventHandler(this.RemoveButton_Click);
            // 
            // conditionsGrid
            // 
            this.conditionsGrid.AllowAddNewRow = true;
            this.conditionsGrid.AllowColumnDrag = false;
            this.conditionsGrid.AllowDeleteRow = false;
            this.conditionsGrid.AllowEditing = true;
            this.conditionsGrid.AllowMultiSelect = true;
            this.conditionsGrid.AllowPasteRows = true;
            this.conditionsGrid.AllowRowDrag = true;
            this.conditionsGrid.AllowRowResizing = false;
            this.conditionsGrid.AllowSort = true;
            this.conditionsGrid.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
            | AnchorStyles.Left)
            | AnchorStyles.Right)));
            this.conditionsGrid.ArrowColor = SystemColors.WindowText;
            this.conditionsGrid.AutoScrollAreaSize = 20;
            this.conditionsGrid.BackColor = SystemColors.Window;
            this.conditionsGrid.BorderColor = SystemColors.ControlDark;
            this.conditionsGrid.CheckOnlyOnExactClick = false;
            this.conditionsGrid.ColumnAutoSize = false;
            this.conditionsGrid.ColumnLineColor = SystemColors.WindowText;
            this.conditionsGrid.DefaultRowHeight = 25;
            this.conditionsGrid.EditStyle = EditStyle.SingleClick;
            this.conditionsGrid.EvenRowColor = Color.FromArgb(10, 0, 0, 0);
            this.conditionsGrid.ExtendLastColumn = false;
            this.conditionsGrid.FixedBackColor1 = SystemColors.ButtonFace;
            this.conditionsGrid.FixedBackColor2 = SystemColors.ButtonFace;
            this.conditionsGrid.FixedCellEditStyle = EditStyle.None;
            this.conditionsGrid.FixedColumnLineColor = SystemColors.WindowText;
            this.conditionsGrid.FixedColumns = 1;
            this.conditionsGrid.FixedForeColor = SystemColors.ControlText;
            this.conditionsGrid.FixedRows = 1;
            this.conditionsGrid.ForeColor = SystemColors.WindowText;
            this.conditionsGrid.IconColor = SystemColors.WindowText;
            this.conditionsGrid.Location = new Point(3, 3);
            this.conditionsGrid.Name = "conditionsGrid";
            this.conditionsGrid.NodeButtonBackgroundColor = Color.White;
            this.conditionsGrid.NodeButtonBorderColor = Color.Gray;
            this.conditionsGrid.OffsetOnlyTreeColumn = false;
            this.conditionsGrid.SelectedArrowColor = Color.Black;
            this.conditionsGrid.ShowColumnLines = true;
            this.conditionsGrid.ShowRowLines = true;
            this.conditionsGrid.Size = new Size(384, 455);
            this.conditionsGrid.SymbolColor = Color.Black;
            this.conditionsGrid.TabIndex = 13;
            this.conditionsGrid.VerticalTextInColumns = false;
            this.conditionsGrid.DataChanged += new EventHandler(this.ConditionsGrid_DataChanged);
            // 
            // addButton
            // 
            this.addButton.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.addButton.Location = new Point(393, 3);
            this.addButton.Name = "addButton";
            this.addButton.Size = new Size(75, 23);
            this.addButton.TabIndex = 14;
            this.addButton.Text = "%%Buttons.Add";
            this.addButton.UseVisualStyleBackColor = true;
            this.addButton.Click += new EventHandler(this.AddButton_Click);
            // 
            // OperationConditionsControl
            // 
            this.AutoScaleDimensions = new SizeF(7F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.moveUpButton);
            this.Controls.Add(this.moveDownButton);
            this.Controls.Add(this.editButton);
            this.Controls.Add(this.removeButton);
            this.Controls.Add(this.conditionsGrid);
            this.Controls.Add(this.addButton);
            this.Name = "OperationConditionsControl";
            this.Size = new Size(471, 461);
            this.ResumeLayout(false);
        }

        #endregion Component Designer generated code
    }
}
