/*
 * Provides a formula bar for editing one table cell: an address combo box lists the table's named
 * ranges, and a text box holds the selected cell's data. Assigning Table fills the combo box, and
 * assigning Cell loads the cell's data into the box and remembers it for rejection. Each text
 * change that differs from the cell's data is written to the cell at once through a
 * SetTableCellValueCommand executed on the table's project, with BeforeValueChanged raised before
 * it and ValueChanged after. Accepting, by button or Enter, writes the text once more and raises
 * ValueAccepted. Rejecting, by button or Escape, puts the remembered text back, which restores the
 * cell through the same text-change path, and raises ValueRejected.
 */
using GarreTix.Common.Commands;
using GarreTix.Common.Tables;
using GarreTix.Controls.ColorTextBoxControl;
using GarreTix.Controls.ThemedControls;
using GarreTix.Controls.Utils;
using ElleRen.Core.Commands.CalculationDiagram;
using ElleRen.Core.DiagramItems.CalculationDiagram;
using ElleRen.Core.Projecting;
using ElleRen.Resources.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CdTableCell = ElleRen.Core.DiagramItems.CalculationDiagram.CdTableCell;
using CdTable = ElleRen.Core.DiagramItems.CalculationDiagram.CdTable;

namespace ElleRen.Forms.Table
{
    using Resources = ElleRen.Resources.Properties.Resources;

    public class FormulaBar : UserControl
    {
        /// <summary>
        /// Cell data captured when Cell was last assigned; RejectValue puts it back into the text
        /// box.
        /// </summary>
        private string savedValue;
        private CdTable table;
        private CdTableCell cell;
        private ThemedColorTextBox cellValueTextBox;
        private ThemedComboBox addressComboBox;
        private Button acceptButton;
        private Button rejectButton;
        private Button insertFormulaButton;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CdTable Table
        {
            get { return table; }
            set
            {
                table = value;
                // Refills the address list from the new table's named ranges; a null table leaves
                // the list as it is.
                BindNamedRanges();
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CdTableCell Cell
        {
            get { return cell; }
            set
            {
                cell = value;
                savedValue = cell?.Data;
                // Keeps BeforeValueChanged and ValueChanged from being raised while the box is
                // loaded with the new cell's data.
                updating = true;
                cellValueTextBox.Text = savedValue;
                UpdateCellRangeHighlights();
                updating = false;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string EditedText
        {
            get { return cellValueTextBox.Text; }
            set { cellValueTextBox.SetTextFast(value); }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string EditedSelectedText
        {
            get { return cellValueTextBox.SelectedText; }
            set { cellValueTextBox.SelectedText = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int EditedTextSelectionStart
        {
            get { return cellValueTextBox.SelectionStart; }
            set { cellValueTextBox.SelectionStart = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int EditedTextSelectionLength
        {
            get { return cellValueTextBox.SelectionLength; }
            set { cellValueTextBox.SelectionLength = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<Color> RangeHighlightColors
        {
            get => cellValueTextBox.RangeHighlightColors;
            set => cellValueTextBox.RangeHighlightColors = value;
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IReadOnlyList<HighlightedRangeInfo> DetectedCellRanges
        {
            get => cellValueTextBox.DetectedCellRanges;
        }

        public event EventHandler EditedRangesUpdated;
        public event EventHandler ValueAccepted;
        public event EventHandler ValueRejected;
        /// <summary>
        /// NewRangeAdded and RangeSelected are raised only from the address box; this control does
        /// not create or select ranges in the table itself.
        /// </summary>
        public event EventHandler<NewRangeEventArgs> NewRangeAdded;
        public event EventHandler<RangeEventArgs> RangeSelected;

        /// <summary>
        /// Set only inside the Cell setter; while it is true, OnBeforeValueChanged and
        /// OnValueChanged return without raising their events.
        /// </summary>
        private bool updating = false;

        private IContainer components = null;

        public FormulaBar()
        {
            InitializeComponent();
        }

        public event EventHandler<ValueChangedEventArgs> ValueChanged;

        protected virtual void OnValueChanged(ValueChangedEventArgs e)
        {
            if (updating) return;
            ValueChanged?.Invoke(this, e);
        }

        public event EventHandler<ValueChangedEventArgs> BeforeValueChanged;

        protected virtual void OnBeforeValueChanged(ValueChangedEventArgs e)
        {
            if (updating) return;
            BeforeValueChanged?.Invoke(this, e);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            ControlUtils.SetButtonImage(acceptButton, Resources.Accept1, this);
            ControlUtils.SetButtonImage(rejectButton, Resources.Reject1, this);
            ControlUtils.SetButtonImage(insertFormulaButton, Resources.NewOperation, this);
        }

        public void BindNamedRanges()
        {
            if (table == null) return;
            addressComboBox.BeginUpdate();
            addressComboBox.Clear();
            foreach (KeyValuePair<string, CdCellRange> namedRange in table.NamedRanges)
            {
                // Each item is the CdCellRange itself, which AddressComboBox_SelectedIndexChanged
                // reads back through SelectedValue; the dictionary keys are not added.
                addressComboBox.AddItem(namedRange.Value);
            }
            addressComboBox.EndUpdate();
        }

        private void InsertFormulaButton_Click(object sender, EventArgs e)
        {
            FunctionPickerForm functionPickerForm = new FunctionPickerForm();
            if (functionPickerForm.ShowDialog() == DialogResult.OK)
            {
                // Writes the function name followed by one comma fewer than the minimum argument
                // count, so MinArgs 3 gives name(,,), while MinArgs 1 or 0 gives name() because
                // Math.Max stops the count from going negative.
                cellValueTextBox.SelectedText = functionPickerForm.Result.Name + "(" + new string(',', Math.Max(0, functionPickerForm.Result.MinArgs - 1)) + ")";
            }
        }

        private void RejectButton_Click(object sender, EventArgs e)
        {
            RejectValue();
        }

        private void RejectValue()
        {
            // The assignment goes through CellValueTextBox_TextChanged like any edit, so a cell
            // already changed by typing gets the saved value back through another command.
            cellValueTextBox.Text = savedValue;
            OnValueRejected(EventArgs.Empty);
        }

        private void AcceptButton_Click(object sender, EventArgs e)
        {
            AcceptValue();
        }

        private void AcceptValue()
        {
            string value = cellValueTextBox.Text;
            // With no cell loaded, accepting only raises ValueAccepted; otherwise the current text
            // is executed as one more command, repeating the value the text-change path has
            // already written.
            if (cell != null)
            {
                ((ModelElement)table).Project.Execute(new SetTableCellValueCommand(table, cell.Key, value));
            }
            OnValueAccepted(EventArgs.Empty);
        }

        private void CellValueTextBox_TextChanged(object sender, EventArgs e)
        {
            // Edits made while no cell is assigned change only the box, not any table.
            if (cell != null)
            {
                string newValue = cellValueTextBox.Text;
                string oldValue = cell.Data;
                // Skips a command when the text matches the cell, such as right after a new cell
                // is loaded (its data is null, the box's text empty).
                if ((oldValue ?? "") != newValue)
                {
                    // BeforeValueChanged fires before the command runs, so its handlers still see
                    // the old data in the cell; ValueChanged follows once the command has
                    // executed.
                    OnBeforeValueChanged(new ValueChangedEventArgs(oldValue, newValue));
                    ((ModelElement)table).Project.Execute(new SetTableCellValueCommand(table, cell.Key, newValue));
                    OnValueChanged(new ValueChangedEventArgs(oldValue, newValue));
                }
            }
        }

        private void CellValueTextBox_RangesUpdated(object sender, EventArgs e)
        {
            OnRangesUpdated(EventArgs.Empty);
        }

        public void UpdateCellRangeHighlights()
        {
            cellValueTextBox.UpdateCellRangeHighlights();
        }

        protected virtual void OnRangesUpdated(EventArgs e)
        {
            // A null argument is replaced by EventArgs.Empty, as in OnValueAccepted and
            // OnValueRejected, so these handlers never receive null.
            EditedRangesUpdated?.Invoke(this, e ?? EventArgs.Empty);
        }

        protected virtual void OnValueAccepted(EventArgs e)
        {
            ValueAccepted?.Invoke(this, e ?? EventArgs.Empty);
        }

        protected virtual void OnValueRejected(EventArgs e)
        {
            ValueRejected?.Invoke(this, e ?? EventArgs.Empty);
        }

        protected virtual void OnRangeAdded(NewRangeEventArgs e)
        {
            NewRangeAdded?.Invoke(this, e);
        }

        protected virtual void OnRangeSelected(RangeEventArgs e)
        {
            RangeSelected?.Invoke(this, e);
        }

        private void AddressComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The as-cast yields null when the selected value is not a CdCellRange, and no event
            // is raised then.
            CdCellRange cellRange = addressComboBox.SelectedValue as CdCellRange;
            if (cellRange != null)
            {
                OnRangeSelected(new RangeEventArgs(cellRange));
            }
        }

        private void AddressComboBox_TextUpdate(object sender, EventArgs e)
        {
            // The typed text is trimmed and matched against the table's named-range keys: a known
            // name selects that range, and anything else, an empty string included, is raised as a
            // new range name.
            string rangeName = addressComboBox.Text.Trim();
            if (table.NamedRanges.ContainsKey(rangeName))
            {
                OnRangeSelected(new RangeEventArgs(table.NamedRanges[rangeName]));
            }
            else
            {
                OnRangeAdded(new NewRangeEventArgs(rangeName));
            }
        }

        public void SetCurrentRange(CellRange cellRange)
        {
            // Shows the range as its letter-number text; the named-range list is not changed.
            addressComboBox.Text = cellRange.ToLetterNumberStyleString();
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Only the bare keys match because keyData includes modifiers, so Shift+Enter or
            // Ctrl+Escape fall through to the base handling; returning true marks the key as
            // handled.
            if (keyData == Keys.Enter)
            {
                AcceptValue();
                return true;
            }
            else if (keyData == Keys.Escape)
            {
                RejectValue();
                return true;
            }
            else return base.ProcessCmdKey(ref msg, keyData);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays the parts out left to right: address box at x 3, accept, reject and insert buttons
        /// at 119, 148 and 177, then the text box at 213, which is anchored on all sides so it
        /// stretches with the bar.
        /// </summary>
        private void InitializeComponent()
        {
            cellValueTextBox = new ThemedColorTextBox();
            addressComboBox = new ThemedComboBox();
            acceptButton = new Button();
            rejectButton = new Button();
            insertFormulaButton = new Button();
            SuspendLayout();
            // 
            // cellValueTextBox
            // 
            cellValueTextBox.AcceptsTab = false;
            cellValueTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            cellValueTextBox.AutoHeight = false;
            cellValueTextBox.BackColor = SystemColors.Window;
            cellValueTextBox.BorderColor = SystemColors.WindowFrame;
            cellValueTextBox.Location = new Point(213, 3);
            cellValueTextBox.MaxLength = 32767;
            cellValueTextBox.Modified = false;
            cellValueTextBox.Name = "themedTextBox1";
            cellValueTextBox.ReadOnly = false;
            cellValueTextBox.SelectedText = "";
            cellValueTextBox.SelectionLength = 0;
            cellValueTextBox.SelectionStart = 0;
            cellValueTextBox.ShowBorder = true;
            cellValueTextBox.Size = new Size(292, 30);
            cellValueTextBox.TabIndex = 4;
            cellValueTextBox.UseDefaultTheme = true;
            cellValueTextBox.UseSystemTheme = true;
            cellValueTextBox.WordWrap = true;
            cellValueTextBox.TextChanged += CellValueTextBox_TextChanged;
            cellValueTextBox.RangesUpdated += CellValueTextBox_RangesUpdated;
            // 
            // addressComboBox
            // 
            addressComboBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            addressComboBox.AutoCompleteFromDropDown = false;
            addressComboBox.AutoCompleteMode = AutoCompleteMode.None;
            addressComboBox.AutoCompleteSource = AutoCompleteSource.None;
            addressComboBox.AutoHeight = false;
            addressComboBox.BackColor = SystemColors.Window;
            addressComboBox.BorderColor = SystemColors.WindowFrame;
            addressComboBox.ButtonSize = 20;
            addressComboBox.CustomItemDrawing = false;
            addressComboBox.DisplayMember = null;
            addressComboBox.DropDownHeight = 0;
            addressComboBox.DropDownKind = ComboBoxKind.DropDown;
            addressComboBox.DropDownWidth = 0;
            addressComboBox.ItemHeight = null;
            addressComboBox.ItemOffset = 3;
            addressComboBox.ItemPadding = new Padding(2);
            addressComboBox.Location = new Point(3, 3);
            addressComboBox.MaxDropDownItems = 10;
            addressComboBox.MaxLength = 32767;
            addressComboBox.Name = "addressComboBox";
            addressComboBox.SelectedIndex = -1;
            addressComboBox.SelectionLength = 0;
            addressComboBox.SelectionStart = 0;
            addressComboBox.ShowBorder = true;
            addressComboBox.Size = new Size(110, 30);
            addressComboBox.TabIndex = 0;
            addressComboBox.UseDefaultTheme = true;
            addressComboBox.UseSystemTheme = true;
            addressComboBox.ValueMember = null;
            addressComboBox.TextUpdate += AddressComboBox_TextUpdate;
            addressComboBox.SelectedIndexChanged += AddressComboBox_SelectedIndexChanged;
            // 
            // acceptButton
            // 
            acceptButton.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            acceptButton.Location = new Point(119, 3);
            acceptButton.Name = "acceptButton";
            acceptButton.Size = new Size(30, 30);
            acceptButton.TabIndex = 1;
            acceptButton.UseVisualStyleBackColor = true;
            acceptButton.Click += AcceptButton_Click;
            // 
            // rejectButton
            // 
            rejectButton.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            rejectButton.Location = new Point(148, 3);
            rejectButton.Name = "rejectButton";
            rejectButton.Size = new Size(30, 30);
            rejectButton.TabIndex = 2;
            rejectButton.UseVisualStyleBackColor = true;
            rejectButton.Click += RejectButton_Click;
            // 
            // insertFormulaButton
            // 
            insertFormulaButton.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            insertFormulaButton.Location = new Point(177, 3);
            insertFormulaButton.Name = "insertFormulaButton";
            insertFormulaButton.Size = new Size(30, 30);
            insertFormulaButton.TabIndex = 3;
            insertFormulaButton.UseVisualStyleBackColor = true;
            insertFormulaButton.Click += InsertFormulaButton_Click;
            // 
            // FormulaBar
            // 
            AutoScaleDimensions = new SizeF(7f, 15f);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(insertFormulaButton);
            Controls.Add(rejectButton);
            Controls.Add(acceptButton);
            Controls.Add(addressComboBox);
            Controls.Add(cellValueTextBox);
            Name = "FormulaBar";
            Size = new Size(505, 36);
            ResumeLayout(false);
        }

        /// <summary>
        /// Carries the old and new cell text around one text-change command; OldValue is the cell's
        /// data and is null when the cell has none.
        /// </summary>
        public class ValueChangedEventArgs : EventArgs
        {
            public string OldValue { get; }

            public string NewValue { get; }

            public ValueChangedEventArgs(string oldValue, string newValue)
            {
                OldValue = oldValue;
                NewValue = newValue;
            }
        }
    }
}
