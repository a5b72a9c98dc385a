/*
 * Edits a table's size and default cell padding in a WinForms user control, then turns those edits
 * into one command. Assigning Table fills the unit list and the six spin boxes from the table.
 * Size is converted from millimetres into the selected unit. Changing the unit relabels and
 * rescales every spin box. The currentUnit field records which unit the spin box values are in,
 * and GetMm, UpdateUnits and GetCommand all read it. GetCommand converts the width and height back
 * to millimetres and bundles a size command with a padding command.
 */
using GarreTix.Common.Commands;
using GarreTix.Common.Geometry;
using GarreTix.Common.TextRendering.Objects;
using GarreTix.Controls;
using GarreTix.Controls.FormattedTextBox.Commands;
using GarreTix.Controls.ThemedControls;
using ElleRen.Forms.ProjectDocumenting.Dialogs;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GarreTix.Common.Drawing;
using UnitNumericUpDownControl = GarreTix.Controls.UnitNumericUpDownControl;

namespace ElleRen.Forms.ProjectDocumenting.Controls
{
    public class TableDefinitionControl : UserControl
    {
        #region Properties

        TableObject table;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public TableObject Table
        {
            get { return table; }
            set
            {
                // Every assignment reloads the whole editor through BindData, so the spin boxes
                // always reflect the last table set.
                table = value;
                BindData();
            }
        }

        public LengthUnit Unit
        {
            // Yields null when the selected item is not a LengthUnit, because of the as cast.
            get { return unitComboBox.SelectedItem as LengthUnit; }
        }

        #endregion

        #region Events

        public event TableSizeChangedEventHandler TableSizeChanged;

        protected virtual void OnTableSizeChanged(EventArgs e)
        {
            TableSizeChanged?.Invoke(this, e);
        }

        public event UnitChangedEventHandler UnitChanged;

        protected virtual void OnUnitChanged(EventArgs e)
        {
            UnitChanged?.Invoke(this, e);
        }

        #endregion

        #region Construction

        public TableDefinitionControl()
        {
            InitializeComponent();
        }

        #endregion

        #region Private Functions

        private void BindData()
        {
            // The table style's unit is preselected; a table without a style falls back to
            // millimetres.
            if (table != null)
                UnitDialogHelper.BindUnits(this.unitComboBox, table.TableStyle?.Unit ?? LengthUnit.Milimeter);

            // Captured after the units are bound, so the conversions below and later GetMm calls
            // use the unit now shown.
            currentUnit = unitComboBox.SelectedItem as LengthUnit;

            // Size is kept in millimetres and converted for display. For example, a 50 mm width
            // shows as 5 when centimetres are selected.
            widthNumericUpDown.Value = LengthUnit.Milimeter.ConvertTo(currentUnit, (decimal)table.SizeInMM.Width, 96);
            heightNumericUpDown.Value = LengthUnit.Milimeter.ConvertTo(currentUnit, (decimal)table.SizeInMM.Height, 96);

            if (table.TableStyle != null)
            {
                // Padding values are copied as they are stored, without the unit conversion
                // applied to the size.
                leftPaddingNumericUpDown.Value = (decimal)table.TableStyle.Padding.Left;
                rightPaddingNumericUpDown.Value = (decimal)table.TableStyle.Padding.Right;
                topPaddingNumericUpDown.Value = (decimal)table.TableStyle.Padding.Top;
                bottomPaddingNumericUpDown.Value = (decimal)table.TableStyle.Padding.Bottom;
            }
        }

        public Command GetCommand()
        {
            List<Command> commands = new List<Command>();
            // Width and height go back to millimetres through GetMm, undoing the display
            // conversion.
            commands.Add(new SetObjectSizeCommand(table, new SizeF(GetMm(widthNumericUpDown.Value), GetMm(heightNumericUpDown.Value))));
            // ObjectPadding takes its sides in the order top, right, bottom, left.
            commands.Add(new SetTableDefaultCellPaddingCommand(table, new ObjectPadding((float)topPaddingNumericUpDown.Value, (float)rightPaddingNumericUpDown.Value, (float)bottomPaddingNumericUpDown.Value, (float)leftPaddingNumericUpDown.Value)));

            // Both changes are wrapped in one CombinedCommand, so they can be applied together.
            return new CombinedCommand("", commands);
        }

        /// <summary>
        /// Returns the value in the currently selected unit, not in millimetres.
        /// </summary>
        public float GetTableWidth()
        {
            return (float)widthNumericUpDown.Value;
        }

        public float GetTableHeight()
        {
            return (float)heightNumericUpDown.Value;
        }

        /// <summary>
        /// Converts from currentUnit, so it needs BindData or a unit change to have set that field
        /// first.
        /// </summary>
        public float GetMm(decimal value)
        {
            return (float)currentUnit.ConvertTo(LengthUnit.Milimeter, value, 96);
        }

        private void defaultCellPaddingGroupBox_Enter(object sender, EventArgs e)
        {

        }

        private void unitComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Values are rescaled before UnitChanged fires, so listeners read numbers already in
            // the new unit.
            UpdateUnits();
            OnUnitChanged(EventArgs.Empty);
        }

        public void SetTableWidth(double width)
        {
            // The width is taken in the current unit. Setting it raises ValueChanged and so
            // TableSizeChanged.
            this.widthNumericUpDown.Value = (decimal)width;
        }

        public void SetTableHeight(double height)
        {
            this.heightNumericUpDown.Value = (decimal)height;
        }

        private void UpdateUnits()
        {
            LengthUnit newUnit = unitComboBox.SelectedItem as LengthUnit;
            string newUnitSymbol = newUnit.Symbol;
            var numericUpDowns = new UnitNumericUpDownControl.UnitNumericUpDown[] { widthNumericUpDown, heightNumericUpDown, leftPaddingNumericUpDown, rightPaddingNumericUpDown, topPaddingNumericUpDown, bottomPaddingNumericUpDown };

            // Every spin box is relabelled, even when no conversion follows.
            foreach (var nud in numericUpDowns)
                nud.Unit = newUnitSymbol;

            // Values are rescaled only when an earlier unit exists and differs. For example, 10 in
            // millimetres becomes 1 after switching to centimetres.
            if (currentUnit != null)
            {
                if (newUnit != currentUnit)
                {
                    // Update units
                    foreach (var nud in numericUpDowns)
                        nud.Value = currentUnit.ConvertTo(newUnit, nud.Value, 96);
                }
            }
            // Recorded last, so the next switch converts from this unit.
            this.currentUnit = newUnit;
        }

        private void topPaddingNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            UpdatePaddingNumericUpDowns();
        }

        private void UpdatePaddingNumericUpDowns()
        {
            // When "all same" is on, the top value is copied to the other three sides. Only the
            // top box and the checkbox call this.
            if (allSameCheckBox.Checked)
            {
                decimal value = topPaddingNumericUpDown.Value;
                rightPaddingNumericUpDown.Value = value;
                bottomPaddingNumericUpDown.Value = value;
                leftPaddingNumericUpDown.Value = value;
            }
        }

        /// <summary>
        /// Holds the unit the spin box values are expressed in. It stays null until BindData or a
        /// unit change sets it.
        /// </summary>
        LengthUnit currentUnit = null;

        private void allSameCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // The right, bottom and left boxes are locked while "all same" is on, and synced at
            // once when it is switched on.
            bool enable = !allSameCheckBox.Checked;
            rightPaddingNumericUpDown.Enabled = enable;
            bottomPaddingNumericUpDown.Enabled = enable;
            leftPaddingNumericUpDown.Enabled = enable;

            if (!enable)
                UpdatePaddingNumericUpDowns();
        }

        #endregion

        private void widthNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            // Also fires on programmatic changes, such as from BindData, UpdateUnits or
            // SetTableWidth.
            OnTableSizeChanged(EventArgs.Empty);
        }

        private void heightNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            OnTableSizeChanged(EventArgs.Empty);
        }

        public delegate void TableSizeChangedEventHandler(object sender, EventArgs e);

        public delegate void UnitChangedEventHandler(object sender, EventArgs e);

        #region Component Designer generated code

        private IContainer components = null;

        private GroupBox sizeGroupBox;
        private ThemedComboBox unitComboBox;
        private Label heightLabel;
        private Label widthLabel;
        private GroupBox defaultCellPaddingGroupBox;
        private Label bottomLabel;
        private Label rightLabel;
        private Label topLabel;
        private CheckBox allSameCheckBox;
        private Label leftLabel;
        private UnitNumericUpDownControl.UnitNumericUpDown topPaddingNumericUpDown;
        private UnitNumericUpDownControl.UnitNumericUpDown leftPaddingNumericUpDown;
        private UnitNumericUpDownControl.UnitNumericUpDown bottomPaddingNumericUpDown;
        private UnitNumericUpDownControl.UnitNumericUpDown rightPaddingNumericUpDown;
        private UnitNumericUpDownControl.UnitNumericUpDown heightNumericUpDown;
        private UnitNumericUpDownControl.UnitNumericUpDown widthNumericUpDown;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Each spin box starts in millimetres with two decimals and a maximum of 1000. Only width,
        /// height and top padding have ValueChanged handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.sizeGroupBox = new GroupBox();
            this.heightNumericUpDown = new UnitNumericUpDownControl.UnitNumericUpDown();
            this.widthNumericUpDown = new UnitNumericUpDownControl.UnitNumericUpDown();
            this.unitComboBox = new ThemedComboBox();
            this.heightLabel = new Label();
            this.widthLabel = new Label();
            this.defaultCellPaddingGroupBox = new GroupBox();
            this.leftPaddingNumericUpDown = new UnitNumericUpDownControl.UnitNumericUpDown();
            this.bottomPaddingNumericUpDown = new UnitNumericUpDownControl.UnitNumericUpDown();
            this.rightPaddingNumericUpDown = new UnitNumericUpDownControl.UnitNumericUpDown();
            this.topPaddingNumericUpDown = new UnitNumericUpDownControl.UnitNumericUpDown();
            this.allSameCheckBox = new CheckBox();
            this.leftLabel = new Label();
            this.bottomLabel = new Label();
            this.rightLabel = new Label();
            this.topLabel = new Label();
            this.sizeGroupBox.SuspendLayout();
            ((ISupportInitialize)(this.heightNumericUpDown)).BeginInit();
            ((ISupportInitialize)(this.widthNumericUpDown)).BeginInit();
            this.defaultCellPaddingGroupBox.SuspendLayout();
            ((ISupportInitialize)(this.leftPaddingNumericUpDown)).BeginInit();
            ((ISupportInitialize)(this.bottomPaddingNumericUpDown)).BeginInit();
            ((ISupportInitialize)(this.rightPaddingNumericUpDown)).BeginInit();
            ((ISupportInitialize)(this.topPaddingNumericUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // sizeGroupBox
            // 
            this.sizeGroupBox.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right));
            this.sizeGroupBox.Controls.Add(this.heightNumericUpDown);
            this.sizeGroupBox.Controls.Add(this.widthNumericUpDown);
            this.sizeGroupBox.Controls.Add(this.unitComboBox);
            this.sizeGroupBox.Controls.Add(this.heightLabel);
            this.sizeGroupBox.Controls.Add(this.widthLabel);
            this.sizeGroupBox.Location = new Point(3, 3);
            this.sizeGroupBox.Name = "sizeGroupBox";
            this.sizeGroupBox.Size = new Size(386, 81);
            this.sizeGroupBox.TabIndex = 0;
            this.sizeGroupBox.TabStop = false;
            this.sizeGroupBox.Text = "##Size";
            // 
            // heightNumericUpDown
            // 
            this.heightNumericUpDown.DecimalPlaces = 2;
            this.heightNumericUpDown.Location = new Point(131, 46);
            this.heightNumericUpDown.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
            this.heightNumericUpDown.Name = "heightNumericUpDown";
            this.heightNumericUpDown.Size = new Size(129, 20);
            this.heightNumericUpDown.TabIndex = 4;
            this.heightNumericUpDown.Unit = "mm";
            this.heightNumericUpDown.ValueChanged += new EventHandler(this.heightNumericUpDown_ValueChanged);
            // 
            // widthNumericUpDown
            // 
            this.widthNumericUpDown.DecimalPlaces = 2;
            this.widthNumericUpDown.Location = new Point(131, 20);
            this.widthNumericUpDown.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
            this.widthNumericUpDown.Name = "widthNumericUpDown";
            this.widthNumericUpDown.Size = new Size(129, 20);
            this.widthNumericUpDown.TabIndex = 1;
            this.widthNumericUpDown.Unit = "mm";
            this.widthNumericUpDown.ValueChanged += new EventHandler(this.widthNumericUpDown_ValueChanged);
            // 
            // unitComboBox
            // 
            this.unitComboBox.DropDownKind = ComboBoxKind.DropDownList;
            this.unitComboBox.Location = new Point(266, 19);
            this.unitComboBox.Name = "unitComboBox";
            this.unitComboBox.Size = new Size(104, 21);
            this.unitComboBox.TabIndex = 2;
            this.unitComboBox.SelectedIndexChanged += new EventHandler(this.unitComboBox_SelectedIndexChanged);
            // 
            // heightLabel
            // 
            this.heightLabel.AutoSize = true;
            this.heightLabel.Location = new Point(6, 48);
            this.heightLabel.Name = "heightLabel";
            this.heightLabel.Size = new Size(52, 13);
            this.heightLabel.TabIndex = 3;
            this.heightLabel.Text = "##Height";
            // 
            // widthLabel
            // 
            this.widthLabel.AutoSize = true;
            this.widthLabel.Location = new Point(6, 22);
            this.widthLabel.Name = "widthLabel";
            this.widthLabel.Size = new Size(49, 13);
            this.widthLabel.TabIndex = 0;
            this.widthLabel.Text = "##Width";
            // 
            // defaultCellPaddingGroupBox
            // 
            this.defaultCellPaddingGroupBox.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right));
            this.defaultCellPaddingGroupBox.Controls.Add(this.leftPaddingNumericUpDown);
            this.defaultCellPaddingGroupBox.Controls.Add(this.bottomPaddingNumericUpDown);
            this.defaultCellPaddingGroupBox.Controls.Add(this.rightPaddingNumericUpDown);
            this.defaultCellPaddingGroupBox.Controls.Add(this.topPaddingNumericUpDown);
            this.defaultCellPaddingGroupBox.Controls.Add(this.allSameCheckBox);
            this.defaultCellPaddingGroupBox.Controls.Add(this.leftLabel);
            this.defaultCellPaddingGroupBox.Controls.Add(this.bottomLabel);
            this.defaultCellPaddingGroupBox.Controls.Add(this.rightLabel);
            this.defaultCellPaddingGroupBox.Controls.Add(this.topLabel);
            this.defaultCellPaddingGroupBox.Location = new Point(3, 90);
            this.defaultCellPaddingGroupBox.Name = "defaultCellPaddingGroupBox";
            this.defaultCellPaddingGroupBox.Size = new Size(386, 132);
            this.defaultCellPaddingGroupBox.TabIndex = 1;
            this.defaultCellPaddingGroupBox.TabStop = false;
            this.defaultCellPaddingGroupBox.Text = "##DefaultCellPadding";
            this.defaultCellPaddingGroupBox.Enter += new EventHandler(this.defaultCellPaddingGroupBox_Enter);
            // 
            // leftPaddingNumericUpDown
            // 
            this.leftPaddingNumericUpDown.DecimalPlaces = 2;
            this.leftPaddingNumericUpDown.Location = new Point(131, 100);
            this.leftPaddingNumericUpDown.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
            this.leftPaddingNumericUpDown.Name = "leftPaddingNumericUpDown";
            this.leftPaddingNumericUpDown.Size = new Size(129, 20);
            this.leftPaddingNumericUpDown.TabIndex = 8;
            this.leftPaddingNumericUpDown.Unit = "mm";
            // 
            // bottomPaddingNumericUpDown
            // 
            this.bottomPaddingNumericUpDown.DecimalPlaces = 2;
            this.bottomPaddingNumericUpDown.Location = new Point(131, 74);
            this.bottomPaddingNumericUpDown.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
            this.bottomPaddingNumericUpDown.Name = "bottomPaddingNumericUpDown";
            this.bottomPaddingNumericUpDown.Size = new Size(129, 20);
            this.bottomPaddingNumericUpDown.TabIndex = 6;
            this.bottomPaddingNumericUpDown.Unit = "mm";
            // 
            // rightPaddingNumericUpDown
            // 
            this.rightPaddingNumericUpDown.DecimalPlaces = 2;
            this.rightPaddingNumericUpDown.Location = new Point(131, 48);
            this.rightPaddingNumericUpDown.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
            this.rightPaddingNumericUpDown.Name = "rightPaddingNumericUpDown";
            this.rightPaddingNumericUpDown.Size = new Size(129, 20);
            this.rightPaddingNumericUpDown.TabIndex = 4;
            this.rightPaddingNumericUpDown.Unit = "mm";
            // 
            // topPaddingNumericUpDown
            // 
            this.topPaddingNumericUpDown.DecimalPlaces = 2;
            this.topPaddingNumericUpDown.Location = new Point(131, 22);
            this.topPaddingNumericUpDown.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
            this.topPaddingNumericUpDown.Name = "topPaddingNumericUpDown";
            this.topPaddingNumericUpDown.Size = new Size(129, 20);
            this.topPaddingNumericUpDown.TabIndex = 1;
            this.topPaddingNumericUpDown.Unit = "mm";
            this.topPaddingNumericUpDown.ValueChanged += new EventHandler(this.topPaddingNumericUpDown_ValueChanged);
            // 
            // allSameCheckBox
            // 
            this.allSameCheckBox.AutoSize = true;
            this.allSameCheckBox.Location = new Point(266, 23);
            this.allSameCheckBox.Name = "allSameCheckBox";
            this.allSameCheckBox.Size = new Size(78, 17);
            this.allSameCheckBox.TabIndex = 2;
            this.allSameCheckBox.Text = "##AllSame";
            this.allSameCheckBox.UseVisualStyleBackColor = true;
            this.allSameCheckBox.CheckedChanged += new EventHandler(this.allSameCheckBox_CheckedChanged);
            // 
            // leftLabel
            // 
            this.leftLabel.AutoSize = true;
            this.leftLabel.Location = new Point(6, 102);
            this.leftLabel.Name = "leftLabel";
            this.leftLabel.Size = new Size(39, 13);
            this.leftLabel.TabIndex = 7;
            this.leftLabel.Text = "##Left";
            // 
            // bottomLabel
            // 
            this.bottomLabel.AutoSize = true;
            this.bottomLabel.Location = new Point(6, 76);
            this.bottomLabel.Name = "bottomLabel";
            this.bottomLabel.Size = new Size(54, 13);
            this.bottomLabel.TabIndex = 5;
            this.bottomLabel.Text = "##Bottom";
            // 
            // rightLabel
            // 
            this.rightLabel.AutoSize = true;
            this.rightLabel.Location = new Point(6, 50);
            this.rightLabel.Name = "rightLabel";
            this.rightLabel.Size = new Size(46, 13);
            this.rightLabel.TabIndex = 3;
            this.rightLabel.Text = "##Right";
            // 
            // topLabel
            // 
            this.topLabel.AutoSize = true;
            this.topLabel.Location = new Point(6, 24);
            this.topLabel.Name = "topLabel";
            this.topLabel.Size = new Size(40, 13);
            this.topLabel.TabIndex = 0;
            this.topLabel.Text = "##Top";
            // 
            // TableDefinitionControl
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.AutoScroll = true;
            this.Controls.Add(this.defaultCellPaddingGroupBox);
            this.Controls.Add(this.sizeGroupBox);
            this.Name = "TableDefinitionControl";
            this.Size = new Size(392, 253);
            this.sizeGroupBox.ResumeLayout(false);
            this.sizeGroupBox.PerformLayout();
            ((ISupportInitialize)(this.heightNumericUpDown)).EndInit();
            ((ISupportInitialize)(this.widthNumericUpDown)).EndInit();
            this.defaultCellPaddingGroupBox.ResumeLayout(false);
            this.defaultCellPaddingGroupBox.PerformLayout();
            ((ISupportInitialize)(this.leftPaddingNumericUpDown)).EndInit();
            ((ISupportInitialize)(this.bottomPaddingNumericUpDown)).EndInit();
            ((ISupportInitialize)(this.rightPaddingNumericUpDown)).EndInit();
            ((ISupportInitialize)(this.topPaddingNumericUpDown)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
