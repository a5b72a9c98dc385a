/*
 * Edits the tick marks of a UML timing frame as rows of a grid inside a properties dialog page.
 * Loading adds one row per tick mark, holding a UmlTickMarkValue in a hidden "Object" column. Cell
 * edits rebuild that object from the row's Position and Label cells. Saving collects the objects
 * from every row that has one into a SetTickMarkValuesCommand.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GarreTix.Common.Commands;
using GarreTix.Controls.FastGrid;
using GarreTix.Localization;
using ElleRen.Core.Commands.PropertiesCommands;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.DiagramItems.Uml.Timing;
using ElleRen.Core.Projecting;
using ElleRen.Core.DiagramItems.UmlObjects;

namespace ElleRen.Dialogs.Properties
{
    public class TickMarkValuesDefinitionControl : PropertiesEditorPage, ILocalizable
    {
        private Button removeButton;
        private Button addButton;
        private FastGrid ticksGrid;
        private IContainer components = null;

        #region Localized Form Name

        public string LocalizedFormName
        {
            get { return "TimingTickMarkValues"; }
        }

        #endregion

        public TickMarkValuesDefinitionControl(IPropertiesDialog form, Project project) : base(form, project)
        {
            this.InitializeComponent();

            ApplyLocalization();
            // Must follow InitializeComponent, which creates ticksGrid.
            InitializeGrid();
        }

        #region Initialization Methods
        private void InitializeGrid()
        {
            SpecializedLocalizer localizer = Localizer.Instance.GetSpecializedLocalizer(LocalizedFormName, "Control");

            // Column 0 is the grid's fixed column (FixedColumns = 1).
            ticksGrid.Data.Columns[0].BasicWidth = 25;
            GridColumn position = ticksGrid.AddColumn("Position", localizer.Get("Position", true), typeof(double));
            position.IsEditable = true;
            position.BasicWidth = 50;
            ticksGrid.AddEditableColumn("Label", localizer.Get("Label", true), 150);
            // This hidden column carries each row's UmlTickMarkValue, which GetTickMarkValue reads
            // and ticksGrid_CellEdited writes.
            ticksGrid.AddEditableColumn("Object", "", 0).Visible = false;
        }
        #endregion

        #region ILocalizable Members

        public SpecializedLocalizer ApplyLocalization()
        {
            SpecializedLocalizer localizer = Localizer.Instance.GetSpecializedLocalizer("Global", "Buttons");

            localizer.Localize("Add", addButton);
            localizer.Localize("Remove", removeButton);

            return null;
        }

        #endregion

        #region Instance Methods
        protected override bool LoadElement(IConcreteDiagramElement item)
        {
            // Gives false unless the element's model element is a UmlTimingFrame.
            return LoadElement(item.ModelElement);
        }

        protected override bool LoadElement(IModelElement item)
        {
            if (item is UmlTimingFrame)
            {
                UmlTimingFrame frame = (UmlTimingFrame)item;
                foreach (UmlTickMarkValue markValue in frame.TickMarkValues)
                {
                    GridRow row = ticksGrid.Data.AddRow();
                    // Values follow column order: empty fixed cell, position, label, and a new
                    // UmlTickMarkValue built from markValue, which later edits change and saving
                    // passes on.
                    row.SetValues(new object[] { "", markValue.Position, markValue.Label, new UmlTickMarkValue(markValue) });
                }

                // True even when the frame has no tick marks.
                return true;
            }
            else
                return false;
        }

        public override Command GetSaveCommand(ref IConcreteDiagramElement item)
        {
            return null;
        }

        public override Command GetSaveCommand(ref IModelElement item)
        {
            List<UmlTickMarkValue> markValues = GetTickMarkValues();

            // Throws InvalidCastException if item is not a UmlTimingFrame.
            Command command = new SetTickMarkValuesCommand((UmlTimingFrame)item, markValues);
            return command;
        }

        private List<UmlTickMarkValue> GetTickMarkValues()
        {
            List<UmlTickMarkValue> markValues = new List<UmlTickMarkValue>();
            // Starts at 1 because row 0 is the grid's fixed row (FixedRows = 1); rows whose Object
            // cell is still empty are left out.
            for (int i = 1; i < ticksGrid.Data.Rows.Count; i++)
            {
                UmlTickMarkValue markValue = GetTickMarkValue(i);
                if (markValue != null)
                    markValues.Add(markValue);
            }   

            return markValues;
        }

        private UmlTickMarkValue GetTickMarkValue(int index)
        {
            // Null for a row added with Add that has not been edited yet.
            return (UmlTickMarkValue)ticksGrid.Data.GetCell("Object", index).Value;
        }
        #endregion

        #region Event Handlers

        private void addButton_Click(object sender, EventArgs e)
        {
            // The new row has no UmlTickMarkValue until one of its cells is edited.
            ticksGrid.AddNewRow();
        }

        private void removeButton_Click(object sender, EventArgs e)
        {
            ticksGrid.RemoveSelectedRows();
        }

        private void ticksGrid_CellEdited(object sender, CellEditedEventArgs e)
        {
            // A row added with Add has no object yet, so a default one is made and then filled
            // from the cells.
            UmlTickMarkValue markValue = GetTickMarkValue(e.RowIndex);
            if (markValue == null)
            {
                markValue = new UmlTickMarkValue("", 1.0f);
            }

            GridCell labelCell = ticksGrid.Data.GetCell("Label", e.RowIndex);
            // Without a Label cell the object is not stored back, so the row stays out of the
            // save.
            if (labelCell != null)
            {
                markValue.Label = (string)labelCell.Value;

                float position = 0.0f;
                // A position that fails to parse becomes 0, for example "abc" gives 0.0.
                float.TryParse(ticksGrid.Data.GetCell("Position", e.RowIndex).Value.ToString(), out position);
                markValue.Position = position;

                // Stores the object so GetTickMarkValues includes this row.
                ticksGrid.Data.SetCell("Object", e.RowIndex, markValue);
            }
        }

        private void ticksGrid_DataChanged(object sender, EventArgs e)
        {
            // Any change to the grid data is reported to the dialog.
            FieldValueChanged();
        }
        #endregion

        #region Component Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The grid's own add and delete are turned off, so rows are added and removed only through
        /// the two buttons.
        /// </summary>
        private void InitializeComponent()
        {
            this.removeButton = new Button();
            this.addButton = new Button();
            this.ticksGrid = new FastGrid();
            this.SuspendLayout();
            // 
            // removeButton
            // 
            this.removeButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.removeButton.Location = new Point(354, 32);
            this.removeButton.Name = "removeButton";
            this.removeButton.Size = new Size(75, 23);
            this.removeButton.TabIndex = 3;
            this.removeButton.Text = "&Remove";
            this.removeButton.UseVisualStyleBackColor = true;
            this.removeButton.Click += new EventHandler(this.removeButton_Click);
            // 
            // addButton
            // 
            this.addButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.addButton.Location = new Point(354, 3);
            this.addButton.Name = "addButton";
            this.addButton.Size = new Size(75, 23);
            this.addButton.TabIndex = 2;
            this.addButton.Text = "&Add";
            this.addButton.UseVisualStyleBackColor = true;
            this.addButton.Click += new EventHandler(this.addButton_Click);
            // 
            // ticksGrid
            // 
            this.ticksGrid.AllowAddNewRow = false;
            this.ticksGrid.AllowColumnDrag = false;
            this.ticksGrid.AllowDeleteRow = false;
            this.ticksGrid.AllowEditing = true;
            this.ticksGrid.AllowMultiSelect = false;
            this.ticksGrid.AllowRowDrag = false;
            this.ticksGrid.AllowRowResizing = false;
            this.ticksGrid.AllowSort = true;
            this.ticksGrid.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.ticksGrid.BackColor = SystemColors.Window;
            this.ticksGrid.ColumnAutoSize = false;
            this.ticksGrid.DefaultRowHeight = 25;
            this.ticksGrid.EditStyle = EditStyle.SingleClick;
            this.ticksGrid.ExtendLastColumn = false;
            this.ticksGrid.FixedCellEditStyle = EditStyle.None;
            this.ticksGrid.FixedColumns = 1;
            this.ticksGrid.FixedRows = 1;
            this.ticksGrid.Location = new Point(3, 3);
            this.ticksGrid.Name = "ticksGrid";
            this.ticksGrid.OffsetOnlyTreeColumn = false;
            this.ticksGrid.ShowColumnLines = true;
            this.ticksGrid.ShowRowLines = true;
            this.ticksGrid.Size = new Size(345, 399);
            this.ticksGrid.TabIndex = 4;
            this.ticksGrid.VerticalTextInColumns = false;
            this.ticksGrid.DataChanged += new EventHandler(this.ticksGrid_DataChanged);
            this.ticksGrid.CellEdited += new FastGrid.CellEditedEventHandler(this.ticksGrid_CellEdited);
            // 
            // TickMarkValuesDefinitionControl
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.Controls.Add(this.ticksGrid);
            this.Controls.Add(this.removeButton);
            this.Controls.Add(this.addButton);
            this.Name = "TickMarkValuesDefinitionControl";
            this.Size = new Size(432, 405);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
