/*
 * Shows a dialog that edits paragraph formatting for a selected range of a FormattedText and turns
 * the user's choices into a single undoable command. The constructor builds the tab-stop grid,
 * stores the text, the paragraph definition and the selection range, then copies the definition
 * into the controls. Tab stops live in the grid as TabDefinition objects in a hidden column, and
 * grid edits and alignment buttons write straight into those objects. Changing the unit converts
 * the spin boxes and the tab offsets in place. Pressing OK reads every control back and stores a
 * CombinedCommand in ResultCommand for the caller.
 */
using GarreTix.Common.Commands;
using GarreTix.Common.Geometry;
using GarreTix.Common.TextRendering;
using GarreTix.Controls.Base;
using GarreTix.Controls.FastGrid;
using GarreTix.Controls.FormattedTextBox.Commands;
using GarreTix.Localization;
using System;
using System.ComponentModel;
using System.Windows.Forms;
using HorizontalAlignment = GarreTix.Common.TextRendering.HorizontalAlignment;
using TabAlignment = GarreTix.Common.TextRendering.TabAlignment;
namespace ElleRen.Forms.ProjectDocumenting.Dialogs
{
	public class ParagraphForm : DialogForm
	{
		/// <summary>
		/// Unit the spin boxes and tab offsets are currently shown in. It must still hold the old
		/// unit while a unit change converts values.
		/// </summary>
		private LengthUnit activeUnit;
		private FormattedText content;
		private ParagraphDefinition definition;
		/// <summary>
		/// Start and length of the edited range, passed unchanged to every command built on OK.
		/// </summary>
		private int selectionStart;
		private int selectionLength;
		/// <summary>
		/// Stays null until OK is pressed, so a cancelled dialog leaves it null.
		/// </summary>
		private Command resultCommand;
		private GridColumn valueColumn;
		/// <summary>
		/// Hidden column whose cells hold the TabDefinition object of each row.
		/// </summary>
		private GridColumn tabColumn;
		private IContainer components;
		private Button okButton;
		private Button cancelButton;
		private TabControl tabControl;
		private TabPage generalTabPage;
		private NumericUpDown firstLineIndentUpDown;
		private Label firstLineIndentLabel;
		private TabPage tabsTabPage;
		private NumericUpDown leftIndentUpDown;
		private Label leftIndentLabel;
		private NumericUpDown rightIndentUpDown;
		private Label rightIndentLabel;
		private NumericUpDown spaceAfterUpDown;
		private Label spaceAfterLabel;
		private NumericUpDown spaceBeforeUpDown;
		private Label spaceBeforeLabel;
		private NumericUpDown lineSpacingUpDown;
		private Label lineSpacingLabel;
		private Button removeAllButton;
		private Button removeButton;
		private TextBox tabValueTextBox;
		private Button addButton;
		private FastGrid tabGrid;
		private GroupBox alignmentGroupBox;
		private RadioButton rightRadioButton;
		private RadioButton centerRadioButton;
		private RadioButton leftRadioButton;
		private GroupBox parAlignmentGroupBox;
		private RadioButton justifiedAlignmentRadioButton;
		private RadioButton rightAlignmentRadioButton;
		private RadioButton centerAlignmentRadioButton;
		private RadioButton leftAlignmentRadioButton;
		private GroupBox stopsGroupBox;
		private GroupBox spacingGroupBox;
		private ComboBox unitComboBox;
		private Label firstLineIndentUnitLabel;
		private Label rightIndentUnitLabel;
		private Label spaceAfterUnitLabel;
		private Label spaceBeforeUnitLabel;
		private Label tabUnitLabel;
		/// <summary>
		/// Read by the caller after the dialog closes; null unless OK was clicked.
		/// </summary>
		public Command ResultCommand
		{
			get
			{
				return this.resultCommand;
			}
		}
		/// <summary>
		/// Key passed to the Localizer when the value column header is looked up.
		/// </summary>
		public override string LocalizedFormName
		{
			get
			{
				return "ParagraphForm";
			}
		}
		/// <summary>
		/// The grid columns must exist before BindData adds tab rows, so InitializeTabGrid runs
		/// first.
		/// </summary>
		public ParagraphForm(FormattedText content, ParagraphDefinition definition, int selectionStart, int selectionLength)
		{
			this.InitializeComponent();
			this.InitializeTabGrid();
			this.content = content;
			this.definition = definition;
			this.selectionStart = selectionStart;
			this.selectionLength = selectionLength;
			this.BindData();
		}
		/// <summary>
		/// Builds three columns: a narrow blank column, an editable column showing the offset, and
		/// a hidden column carrying the TabDefinition. AddTabDefinitionToGrid and UpdateUnitInGrid
		/// fill rows in this same order.
		/// </summary>
		private void InitializeTabGrid()
		{
			this.tabGrid.ClearColumns();
			this.tabGrid.ClearNonFixedRows();
			this.tabGrid.AddColumn("", "", 20);
			this.valueColumn = new GridColumn(this.tabGrid.Data, "ValueColumn", Localizer.Instance.GetLocalized(this.LocalizedFormName, "Form", "ValueColumn"));
			this.valueColumn.BasicWidth = 120;
			this.valueColumn.IsEditable = true;
			this.tabGrid.AddColumn(this.valueColumn);
			this.tabColumn = new GridColumn(this.tabGrid.Data, "TabObjectColumn", "TabObject");
			this.tabColumn.Visible = false;
			this.tabGrid.AddColumn(this.tabColumn);
		}
		/// <summary>
		/// Each spin box throws if the definition's value lies outside its range: 0 to 10000 for
		/// indents and spacing, and the default 0 to 100 for line spacing. If the alignment matches
		/// none of the four buttons, none is checked.
		/// </summary>
		private void BindData()
		{
			this.firstLineIndentUpDown.Value = (decimal)this.definition.FirstLineIndent;
			this.leftIndentUpDown.Value = (decimal)this.definition.LeftIndent;
			this.rightIndentUpDown.Value = (decimal)this.definition.RightIndent;
			this.spaceBeforeUpDown.Value = (decimal)this.definition.SpaceBefore;
			this.spaceAfterUpDown.Value = (decimal)this.definition.SpaceAfter;
			this.lineSpacingUpDown.Value = (decimal)this.definition.LineSpacing;
			this.leftAlignmentRadioButton.Checked = (this.definition.HorizontalAlignment == HorizontalAlignment.Left);
			this.centerAlignmentRadioButton.Checked = (this.definition.HorizontalAlignment == HorizontalAlignment.Center);
			this.rightAlignmentRadioButton.Checked = (this.definition.HorizontalAlignment == HorizontalAlignment.Right);
			this.justifiedAlignmentRadioButton.Checked = (this.definition.HorizontalAlignment == HorizontalAlignment.Justified);
			this.BindTabs();
			UnitDialogHelper.BindUnits(this.unitComboBox, this.definition.Unit, this.GetLabels());
		}
		private void BindTabs()
		{
			foreach (TabDefinition current in this.definition.Tabs)
			{
				this.AddTabDefinitionToGrid(current);
			}
		}
		/// <summary>
		/// The row holds no value in the blank column, the offset to display, and the tab object
		/// itself.
		/// </summary>
		private void AddTabDefinitionToGrid(TabDefinition tab)
		{
			this.tabGrid.AddRow(new object[]
			{
				null,
				tab.Offset,
				tab
			});
		}
		private void okButton_Click(object sender, EventArgs e)
		{
			this.BuildResultCommand();
		}
		/// <summary>
		/// All eight commands target the same range and read the spin boxes in whatever unit is
		/// displayed now. Line spacing is passed as float, the others as double.
		/// </summary>
		private void BuildResultCommand()
		{
            this.resultCommand = new CombinedCommand("SetParagraph", new System.Collections.Generic.List<Command> {new SetAlignmentCommand(this.content, this.selectionStart, this.selectionLength, this.GetAlignment() ),
            new SetFirstIndentCommand(this.content, this.selectionStart, this.selectionLength, (double)this.firstLineIndentUpDown.Value),
            new SetLeftIndentCommand(this.content, this.selectionStart, this.selectionLength, (double)this.leftIndentUpDown.Value),
            new SetRightIndentCommand(this.content, this.selectionStart, this.selectionLength, (double)this.rightIndentUpDown.Value),
            new SetSpaceBeforeCommand(this.content, this.selectionStart, this.selectionLength, (double)this.spaceBeforeUpDown.Value),
            new SetSpaceAfterCommand(this.content, this.selectionStart, this.selectionLength, (double)this.spaceAfterUpDown.Value),
            new SetLineSpacingCommand(this.content, this.selectionStart, this.selectionLength, (float)this.lineSpacingUpDown.Value),
            new SetTabsCommand(this.content, this.selectionStart, this.selectionLength, this.GetTabs()) });
		}
		/// <summary>
		/// Falls back to Left when no button is checked, for example when the definition had an
		/// alignment outside these four.
		/// </summary>
		private HorizontalAlignment GetAlignment()
		{
			if (this.leftAlignmentRadioButton.Checked)
			{
				return HorizontalAlignment.Left;
			}
			if (this.rightAlignmentRadioButton.Checked)
			{
				return HorizontalAlignment.Right;
			}
			if (this.centerAlignmentRadioButton.Checked)
			{
				return HorizontalAlignment.Center;
			}
			if (this.justifiedAlignmentRadioButton.Checked)
			{
				return HorizontalAlignment.Justified;
			}
			return HorizontalAlignment.Left;
		}
		/// <summary>
		/// Starts at row 1 because the grid has one fixed header row. Tabs are returned in the
		/// grid's current row order, which sorting can change, and rows without a TabDefinition are
		/// skipped.
		/// </summary>
		private System.Collections.Generic.List<TabDefinition> GetTabs()
		{
			System.Collections.Generic.List<TabDefinition> list = new System.Collections.Generic.List<TabDefinition>();
			for (int i = 1; i < this.tabGrid.Data.Rows.Count; i++)
			{
				GridCell cell = this.tabGrid.Data.GetCell(this.tabColumn, i);
				if (cell != null && cell.Value is TabDefinition)
				{
					list.Add((TabDefinition)cell.Value);
				}
			}
			return list;
		}
		/// <summary>
		/// Alignment is Left unless the right or center button is checked. Text that ParseInt
		/// cannot read yields offset 0; for example "abc" gives a tab at 0.0. The new row is made
		/// current, and the text box is cleared for the next entry.
		/// </summary>
		private void addButton_Click(object sender, EventArgs e)
		{
			TabAlignment alignment = TabAlignment.Left;
			if (this.rightRadioButton.Checked)
			{
				alignment = TabAlignment.Right;
			}
			else
			{
				if (this.centerRadioButton.Checked)
				{
					alignment = TabAlignment.Center;
				}
			}
			TabDefinition tab = new TabDefinition(alignment, (double)GarreTix.Common.Utils.Parsers.ParseInt(this.tabValueTextBox.Text, 0));
			this.AddTabDefinitionToGrid(tab);
			this.tabValueTextBox.Text = "";
			this.tabGrid.CurrentRowIndex = this.tabGrid.Data.Rows.Count - 1;
		}
		private void removeButton_Click(object sender, EventArgs e)
		{
			this.tabGrid.RemoveSelectedRows();
		}
		private void removeAllButton_Click(object sender, EventArgs e)
		{
			this.tabGrid.ClearNonFixedRows();
		}
		/// <summary>
		/// Writes into the tab of the current row rather than the row named in the event, so it
		/// assumes the edited row is current. Unreadable text sets the offset to 0.0.
		/// </summary>
		private void tabGrid_CellEdited(object sender, CellEditedEventArgs e)
		{
			TabDefinition selectedTabDefinition = this.GetSelectedTabDefinition();
			if (selectedTabDefinition != null)
			{
				selectedTabDefinition.Offset = GarreTix.Common.Utils.Parsers.ParseDouble(e.NewValue.ToString(), 0.0);
			}
		}
		/// <summary>
		/// Shows the selected tab's alignment on the radio buttons. Setting Checked raises the
		/// buttons' CheckedChanged handlers, which write an alignment back to the same tab.
		/// </summary>
		private void tabGrid_CurrentRowChanged(object sender, EventArgs e)
		{
			TabDefinition selectedTabDefinition = this.GetSelectedTabDefinition();
			if (selectedTabDefinition != null)
			{
				switch (selectedTabDefinition.Alignment)
				{
				case TabAlignment.Center:
				{
					this.centerRadioButton.Checked = true;
					return;
				}
				case TabAlignment.Right:
				{
					this.rightRadioButton.Checked = true;
					return;
				}
				case TabAlignment.Left:
				{
					this.leftRadioButton.Checked = true;
					return;
				}
				default:
				{
					return;
				}
				}
			}
		}
		/// <summary>
		/// Returns null when there is no current row or its hidden cell holds no TabDefinition, for
		/// example when the grid is empty.
		/// </summary>
		private TabDefinition GetSelectedTabDefinition()
		{
			GridCell gridCell = this.tabGrid.Data.TryGetCell(this.tabColumn.Index, this.tabGrid.CurrentRowIndex);
			if (gridCell != null && gridCell.Value is TabDefinition)
			{
				return (TabDefinition)gridCell.Value;
			}
			return null;
		}
		/// <summary>
		/// Runs whenever this button's Checked changes, whether it becomes checked or unchecked.
		/// </summary>
		private void leftRadioButton_CheckedChanged(object sender, EventArgs e)
		{
			this.SetTabAlignment(TabAlignment.Left);
		}
		/// <summary>
		/// Changes the TabDefinition object itself, so GetTabs picks up the new alignment without
		/// touching the grid.
		/// </summary>
		private void SetTabAlignment(TabAlignment tabAlignment)
		{
			TabDefinition selectedTabDefinition = this.GetSelectedTabDefinition();
			if (selectedTabDefinition != null)
			{
				selectedTabDefinition.Alignment = tabAlignment;
			}
		}
		private void centerRadioButton_CheckedChanged(object sender, EventArgs e)
		{
			this.SetTabAlignment(TabAlignment.Center);
		}
		private void rightRadioButton_CheckedChanged(object sender, EventArgs e)
		{
			this.SetTabAlignment(TabAlignment.Right);
		}
		private void tabGrid_Load(object sender, EventArgs e)
		{
		}
		private void tabValueTextBox_TextChanged(object sender, EventArgs e)
		{
		}
		/// <summary>
		/// With AcceptButton cleared while the text box has focus, Return adds a tab here instead
		/// of closing the dialog through OK.
		/// </summary>
		private void tabValueTextBox_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				this.addButton.PerformClick();
			}
		}
		private void tabValueTextBox_Enter(object sender, EventArgs e)
		{
			base.AcceptButton = null;
		}
		/// <summary>
		/// Restores OK as the default button once focus leaves the tab value box.
		/// </summary>
		private void tabValueTextBox_Leave(object sender, EventArgs e)
		{
			base.AcceptButton = this.okButton;
		}
		public void SwitchToTabEditor()
		{
			this.tabControl.SelectTab(this.tabsTabPage);
		}
		/// <summary>
		/// Unit labels that UnitDialogHelper fills with the name of the active unit.
		/// </summary>
		private Label[] GetLabels()
		{
			return new Label[]
			{
				this.rightIndentUnitLabel,
				this.firstLineIndentUnitLabel,
				this.spaceAfterUnitLabel,
				this.spaceBeforeUnitLabel,
				this.tabUnitLabel
			};
		}
		/// <summary>
		/// Converts the spin boxes and then the tab offsets from the old unit to the new one, and
		/// only afterwards records the new unit. Reversing that order would convert from the wrong
		/// unit. Line spacing is not among the converted boxes.
		/// </summary>
		private void unitComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			LengthUnit lengthUnit = (LengthUnit)this.unitComboBox.SelectedItem;
			if (this.activeUnit != lengthUnit)
			{
				UnitDialogHelper.SetNewUnit(this.activeUnit, lengthUnit, this.GetNumericUpDowns());
				this.UpdateUnitInGrid(this.activeUnit, lengthUnit);
				this.activeUnit = lengthUnit;
				this.SetUnitLabels();
			}
		}
		/// <summary>
		/// Each offset is converted from the tab's own Unit, then the row is rewritten so the
		/// visible value matches. The cast assumes every non-header row holds a TabDefinition.
		/// </summary>
		private void UpdateUnitInGrid(LengthUnit oldUnit, LengthUnit newUnit)
		{
			for (int i = 1; i < this.tabGrid.Data.Rows.Count; i++)
			{
				TabDefinition tabDefinition = (TabDefinition)this.tabGrid.Data.Rows[i].GetCell(this.tabColumn).Value;
				tabDefinition.Offset = (double)tabDefinition.Unit.ConvertTo(newUnit, (decimal)tabDefinition.Offset);
				tabDefinition.Unit = newUnit;
				this.tabGrid.Data.Rows[i].SetValues(new object[]
				{
					null,
					tabDefinition.Offset,
					tabDefinition
				});
			}
		}
		/// <summary>
		/// The spin boxes whose values follow the chosen length unit.
		/// </summary>
		private NumericUpDown[] GetNumericUpDowns()
		{
			return new NumericUpDown[]
			{
				this.leftIndentUpDown,
				this.rightIndentUpDown,
				this.firstLineIndentUpDown,
				this.spaceBeforeUpDown,
				this.spaceAfterUpDown
			};
		}
		private void SetUnitLabels()
		{
			UnitDialogHelper.SetUnitLabels(this.activeUnit, this.GetLabels());
		}
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
		/// <summary>
		/// Creates and lays out the controls. The tab grid has one fixed row and one fixed column,
		/// which is why the loops start at row 1 and the first column is blank. The tab alignment
		/// group box starts hidden, and OK and Cancel are set as the dialog's accept and cancel
		/// buttons.
		/// </summary>
		private void InitializeComponent()
		{
			this.okButton = new System.Windows.Forms.Button();
			this.cancelButton = new System.Windows.Forms.Button();
			this.tabControl = new System.Windows.Forms.TabControl();
			this.generalTabPage = new System.Windows.Forms.TabPage();
			this.parAlignmentGroupBox = new System.Windows.Forms.GroupBox();
			this.justifiedAlignmentRadioButton = new System.Windows.Forms.RadioButton();
			this.rightAlignmentRadioButton = new System.Windows.Forms.RadioButton();
			this.centerAlignmentRadioButton = new System.Windows.Forms.RadioButton();
			this.leftAlignmentRadioButton = new System.Windows.Forms.RadioButton();
			this.stopsGroupBox = new System.Windows.Forms.GroupBox();
			this.firstLineIndentUnitLabel = new System.Windows.Forms.Label();
			this.rightIndentUnitLabel = new System.Windows.Forms.Label();
			this.unitComboBox = new System.Windows.Forms.ComboBox();
			this.firstLineIndentLabel = new System.Windows.Forms.Label();
			this.firstLineIndentUpDown = new System.Windows.Forms.NumericUpDown();
			this.leftIndentLabel = new System.Windows.Forms.Label();
			this.leftIndentUpDown = new System.Windows.Forms.NumericUpDown();
			this.rightIndentLabel = new System.Windows.Forms.Label();
			this.rightIndentUpDown = new System.Windows.Forms.NumericUpDown();
			this.spacingGroupBox = new System.Windows.Forms.GroupBox();
			this.spaceAfterUnitLabel = new System.Windows.Forms.Label();
			this.spaceBeforeUnitLabel = new System.Windows.Forms.Label();
			this.spaceBeforeLabel = new System.Windows.Forms.Label();
			this.lineSpacingUpDown = new System.Windows.Forms.NumericUpDown();
			this.spaceBeforeUpDown = new System.Windows.Forms.NumericUpDown();
			this.lineSpacingLabel = new System.Windows.Forms.Label();
			this.spaceAfterLabel = new System.Windows.Forms.Label();
			this.spaceAfterUpDown = new System.Windows.Forms.NumericUpDown();
			this.tabsTabPage = new System.Windows.Forms.TabPage();
			this.tabUnitLabel = new System.Windows.Forms.Label();
			this.alignmentGroupBox = new System.Windows.Forms.GroupBox();
			this.rightRadioButton = new System.Windows.Forms.RadioButton();
			this.centerRadioButton = new System.Windows.Forms.RadioButton();
			this.leftRadioButton = new System.Windows.Forms.RadioButton();
			this.removeAllButton = new System.Windows.Forms.Button();
			this.removeButton = new System.Windows.Forms.Button();
			this.tabValueTextBox = new System.Windows.Forms.TextBox();
			this.addButton = new System.Windows.Forms.Button();
			this.tabGrid = new GarreTix.Controls.FastGrid.FastGrid();
			this.tabControl.SuspendLayout();
			this.generalTabPage.SuspendLayout();
			this.parAlignmentGroupBox.SuspendLayout();
			this.stopsGroupBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.firstLineIndentUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.leftIndentUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.rightIndentUpDown)).BeginInit();
			this.spacingGroupBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.lineSpacingUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.spaceBeforeUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.spaceAfterUpDown)).BeginInit();
			this.tabsTabPage.SuspendLayout();
			this.alignmentGroupBox.SuspendLayout();
			this.SuspendLayout();
			this.okButton.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.okButton.Location = new System.Drawing.Point(252, 327);
			this.okButton.Name = "okButton";
			this.okButton.Size = new System.Drawing.Size(75, 23);
			this.okButton.TabIndex = 1;
			this.okButton.Text = "%%Buttons.Ok";
			this.okButton.UseVisualStyleBackColor = true;
			this.okButton.Click += new System.EventHandler(this.okButton_Click);
			this.cancelButton.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Location = new System.Drawing.Point(333, 327);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new System.Drawing.Size(75, 23);
			this.cancelButton.TabIndex = 2;
			this.cancelButton.Text = "%%Buttons.Cancel";
			this.cancelButton.UseVisualStyleBackColor = true;
			this.tabControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.tabControl.Controls.Add(this.generalTabPage);
			this.tabControl.Controls.Add(this.tabsTabPage);
			this.tabControl.Location = new System.Drawing.Point(12, 12);
			this.tabControl.Name = "tabControl";
			this.tabControl.SelectedIndex = 0;
			this.tabControl.Size = new System.Drawing.Size(396, 309);
			this.tabControl.TabIndex = 0;
			this.generalTabPage.Controls.Add(this.parAlignmentGroupBox);
			this.generalTabPage.Controls.Add(this.stopsGroupBox);
			this.generalTabPage.Controls.Add(this.spacingGroupBox);
			this.generalTabPage.Location = new System.Drawing.Point(4, 22);
			this.generalTabPage.Name = "generalTabPage";
			this.generalTabPage.Padding = new System.Windows.Forms.Padding(3);
			this.generalTabPage.Size = new System.Drawing.Size(388, 283);
			this.generalTabPage.TabIndex = 0;
			this.generalTabPage.Text = "##General";
			this.generalTabPage.UseVisualStyleBackColor = true;
			this.parAlignmentGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.parAlignmentGroupBox.Controls.Add(this.justifiedAlignmentRadioButton);
			this.parAlignmentGroupBox.Controls.Add(this.rightAlignmentRadioButton);
			this.parAlignmentGroupBox.Controls.Add(this.centerAlignmentRadioButton);
			this.parAlignmentGroupBox.Controls.Add(this.leftAlignmentRadioButton);
			this.parAlignmentGroupBox.Location = new System.Drawing.Point(6, 6);
			this.parAlignmentGroupBox.Name = "parAlignmentGroupBox";
			this.parAlignmentGroupBox.Size = new System.Drawing.Size(376, 49);
			this.parAlignmentGroupBox.TabIndex = 0;
			this.parAlignmentGroupBox.TabStop = false;
			this.parAlignmentGroupBox.Text = "##Alignment";
			this.justifiedAlignmentRadioButton.AutoSize = true;
			this.justifiedAlignmentRadioButton.Location = new System.Drawing.Point(276, 19);
			this.justifiedAlignmentRadioButton.Name = "justifiedAlignmentRadioButton";
			this.justifiedAlignmentRadioButton.Size = new System.Drawing.Size(77, 17);
			this.justifiedAlignmentRadioButton.TabIndex = 3;
			this.justifiedAlignmentRadioButton.TabStop = true;
			this.justifiedAlignmentRadioButton.Text = "##Justified";
			this.justifiedAlignmentRadioButton.UseVisualStyleBackColor = true;
			this.rightAlignmentRadioButton.AutoSize = true;
			this.rightAlignmentRadioButton.Location = new System.Drawing.Point(186, 19);
			this.rightAlignmentRadioButton.Name = "rightAlignmentRadioButton";
			this.rightAlignmentRadioButton.Size = new System.Drawing.Size(64, 17);
			this.rightAlignmentRadioButton.TabIndex = 2;
			this.rightAlignmentRadioButton.TabStop = true;
			this.rightAlignmentRadioButton.Text = "##Right";
			this.rightAlignmentRadioButton.UseVisualStyleBackColor = true;
			this.centerAlignmentRadioButton.AutoSize = true;
			this.centerAlignmentRadioButton.Location = new System.Drawing.Point(96, 19);
			this.centerAlignmentRadioButton.Name = "centerAlignmentRadioButton";
			this.centerAlignmentRadioButton.Size = new System.Drawing.Size(70, 17);
			this.centerAlignmentRadioButton.TabIndex = 1;
			this.centerAlignmentRadioButton.TabStop = true;
			this.centerAlignmentRadioButton.Text = "##Center";
			this.centerAlignmentRadioButton.UseVisualStyleBackColor = true;
			this.leftAlignmentRadioButton.AutoSize = true;
			this.leftAlignmentRadioButton.Location = new System.Drawing.Point(6, 19);
			this.leftAlignmentRadioButton.Name = "leftAlignmentRadioButton";
			this.leftAlignmentRadioButton.Size = new System.Drawing.Size(57, 17);
			this.leftAlignmentRadioButton.TabIndex = 0;
			this.leftAlignmentRadioButton.TabStop = true;
			this.leftAlignmentRadioButton.Text = "##Left";
			this.leftAlignmentRadioButton.UseVisualStyleBackColor = true;
			this.stopsGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.stopsGroupBox.Controls.Add(this.firstLineIndentUnitLabel);
			this.stopsGroupBox.Controls.Add(this.rightIndentUnitLabel);
			this.stopsGroupBox.Controls.Add(this.unitComboBox);
			this.stopsGroupBox.Controls.Add(this.firstLineIndentLabel);
			this.stopsGroupBox.Controls.Add(this.firstLineIndentUpDown);
			this.stopsGroupBox.Controls.Add(this.leftIndentLabel);
			this.stopsGroupBox.Controls.Add(this.leftIndentUpDown);
			this.stopsGroupBox.Controls.Add(this.rightIndentLabel);
			this.stopsGroupBox.Controls.Add(this.rightIndentUpDown);
			this.stopsGroupBox.Location = new System.Drawing.Point(6, 61);
			this.stopsGroupBox.Name = "stopsGroupBox";
			this.stopsGroupBox.Size = new System.Drawing.Size(376, 100);
			this.stopsGroupBox.TabIndex = 1;
			this.stopsGroupBox.TabStop = false;
			this.stopsGroupBox.Text = "##Stops";
			this.firstLineIndentUnitLabel.AutoSize = true;
			this.firstLineIndentUnitLabel.Location = new System.Drawing.Point(256, 73);
			this.firstLineIndentUnitLabel.Name = "firstLineIndentUnitLabel";
			this.firstLineIndentUnitLabel.Size = new System.Drawing.Size(25, 13);
			this.firstLineIndentUnitLabel.TabIndex = 8;
			this.firstLineIndentUnitLabel.Text = "......";
			this.rightIndentUnitLabel.AutoSize = true;
			this.rightIndentUnitLabel.Location = new System.Drawing.Point(256, 47);
			this.rightIndentUnitLabel.Name = "rightIndentUnitLabel";
			this.rightIndentUnitLabel.Size = new System.Drawing.Size(25, 13);
			this.rightIndentUnitLabel.TabIndex = 5;
			this.rightIndentUnitLabel.Text = "......";
			this.unitComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.unitComboBox.FormattingEnabled = true;
			this.unitComboBox.Location = new System.Drawing.Point(256, 18);
			this.unitComboBox.Name = "unitComboBox";
			this.unitComboBox.Size = new System.Drawing.Size(97, 21);
			this.unitComboBox.TabIndex = 2;
			this.unitComboBox.SelectedIndexChanged += new System.EventHandler(this.unitComboBox_SelectedIndexChanged);
			this.firstLineIndentLabel.AutoSize = true;
			this.firstLineIndentLabel.Location = new System.Drawing.Point(6, 73);
			this.firstLineIndentLabel.Name = "firstLineIndentLabel";
			this.firstLineIndentLabel.Size = new System.Drawing.Size(90, 13);
			this.firstLineIndentLabel.TabIndex = 6;
			this.firstLineIndentLabel.Text = "##FirstLineIndent";
			this.firstLineIndentUpDown.DecimalPlaces = 2;
			this.firstLineIndentUpDown.Location = new System.Drawing.Point(130, 71);
			this.firstLineIndentUpDown.Maximum = new decimal(new int[]
			{
				10000,
				0,
				0,
				0
			});
			this.firstLineIndentUpDown.Name = "firstLineIndentUpDown";
			this.firstLineIndentUpDown.Size = new System.Drawing.Size(120, 20);
			this.firstLineIndentUpDown.TabIndex = 7;
			this.leftIndentLabel.AutoSize = true;
			this.leftIndentLabel.Location = new System.Drawing.Point(6, 21);
			this.leftIndentLabel.Name = "leftIndentLabel";
			this.leftIndentLabel.Size = new System.Drawing.Size(69, 13);
			this.leftIndentLabel.TabIndex = 0;
			this.leftIndentLabel.Text = "##LeftIndent";
			this.leftIndentUpDown.DecimalPlaces = 2;
			this.leftIndentUpDown.Location = new System.Drawing.Point(130, 19);
			this.leftIndentUpDown.Maximum = new decimal(new int[]
			{
				10000,
				0,
				0,
				0
			});
			this.leftIndentUpDown.Name = "leftIndentUpDown";
			this.leftIndentUpDown.Size = new System.Drawing.Size(120, 20);
			this.leftIndentUpDown.TabIndex = 1;
			this.rightIndentLabel.AutoSize = true;
			this.rightIndentLabel.Location = new System.Drawing.Point(6, 47);
			this.rightIndentLabel.Name = "rightIndentLabel";
			this.rightIndentLabel.Size = new System.Drawing.Size(76, 13);
			this.rightIndentLabel.TabIndex = 3;
			this.rightIndentLabel.Text = "##RightIndent";
			this.rightIndentUpDown.DecimalPlaces = 2;
			this.rightIndentUpDown.Location = new System.Drawing.Point(130, 45);
			this.rightIndentUpDown.Maximum = new decimal(new int[]
			{
				10000,
				0,
				0,
				0
			});
			this.rightIndentUpDown.Name = "rightIndentUpDown";
			this.rightIndentUpDown.Size = new System.Drawing.Size(120, 20);
			this.rightIndentUpDown.TabIndex = 4;
			this.spacingGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.spacingGroupBox.Controls.Add(this.spaceAfterUnitLabel);
			this.spacingGroupBox.Controls.Add(this.spaceBeforeUnitLabel);
			this.spacingGroupBox.Controls.Add(this.spaceBeforeLabel);
			this.spacingGroupBox.Controls.Add(this.lineSpacingUpDown);
			this.spacingGroupBox.Controls.Add(this.spaceBeforeUpDown);
			this.spacingGroupBox.Controls.Add(this.lineSpacingLabel);
			this.spacingGroupBox.Controls.Add(this.spaceAfterLabel);
			this.spacingGroupBox.Controls.Add(this.spaceAfterUpDown);
			this.spacingGroupBox.Location = new System.Drawing.Point(6, 168);
			this.spacingGroupBox.Name = "spacingGroupBox";
			this.spacingGroupBox.Size = new System.Drawing.Size(376, 109);
			this.spacingGroupBox.TabIndex = 2;
			this.spacingGroupBox.TabStop = false;
			this.spacingGroupBox.Text = "##Spacing";
			this.spaceAfterUnitLabel.AutoSize = true;
			this.spaceAfterUnitLabel.Location = new System.Drawing.Point(256, 47);
			this.spaceAfterUnitLabel.Name = "spaceAfterUnitLabel";
			this.spaceAfterUnitLabel.Size = new System.Drawing.Size(25, 13);
			this.spaceAfterUnitLabel.TabIndex = 5;
			this.spaceAfterUnitLabel.Text = "......";
			this.spaceBeforeUnitLabel.AutoSize = true;
			this.spaceBeforeUnitLabel.Location = new System.Drawing.Point(256, 21);
			this.spaceBeforeUnitLabel.Name = "spaceBeforeUnitLabel";
			this.spaceBeforeUnitLabel.Size = new System.Drawing.Size(25, 13);
			this.spaceBeforeUnitLabel.TabIndex = 2;
			this.spaceBeforeUnitLabel.Text = "......";
			this.spaceBeforeLabel.AutoSize = true;
			this.spaceBeforeLabel.Location = new System.Drawing.Point(6, 21);
			this.spaceBeforeLabel.Name = "spaceBeforeLabel";
			this.spaceBeforeLabel.Size = new System.Drawing.Size(83, 13);
			this.spaceBeforeLabel.TabIndex = 0;
			this.spaceBeforeLabel.Text = "##SpaceBefore";
			this.lineSpacingUpDown.DecimalPlaces = 1;
			this.lineSpacingUpDown.Location = new System.Drawing.Point(130, 83);
			this.lineSpacingUpDown.Name = "lineSpacingUpDown";
			this.lineSpacingUpDown.Size = new System.Drawing.Size(120, 20);
			this.lineSpacingUpDown.TabIndex = 7;
			this.spaceBeforeUpDown.DecimalPlaces = 2;
			this.spaceBeforeUpDown.Location = new System.Drawing.Point(130, 19);
			this.spaceBeforeUpDown.Maximum = new decimal(new int[]
			{
				10000,
				0,
				0,
				0
			});
			this.spaceBeforeUpDown.Name = "spaceBeforeUpDown";
			this.spaceBeforeUpDown.Size = new System.Drawing.Size(120, 20);
			this.spaceBeforeUpDown.TabIndex = 1;
			this.lineSpacingLabel.AutoSize = true;
			this.lineSpacingLabel.Location = new System.Drawing.Point(6, 85);
			this.lineSpacingLabel.Name = "lineSpacingLabel";
			this.lineSpacingLabel.Size = new System.Drawing.Size(80, 13);
			this.lineSpacingLabel.TabIndex = 6;
			this.lineSpacingLabel.Text = "##LineSpacing";
			this.spaceAfterLabel.AutoSize = true;
			this.spaceAfterLabel.Location = new System.Drawing.Point(6, 47);
			this.spaceAfterLabel.Name = "spaceAfterLabel";
			this.spaceAfterLabel.Size = new System.Drawing.Size(74, 13);
			this.spaceAfterLabel.TabIndex = 3;
			this.spaceAfterLabel.Text = "##SpaceAfter";
			this.spaceAfterUpDown.DecimalPlaces = 2;
			this.spaceAfterUpDown.Location = new System.Drawing.Point(130, 45);
			this.spaceAfterUpDown.Maximum = new decimal(new int[]
			{
				10000,
				0,
				0,
				0
			});
			this.spaceAfterUpDown.Name = "spaceAfterUpDown";
			this.spaceAfterUpDown.Size = new System.Drawing.Size(120, 20);
			this.spaceAfterUpDown.TabIndex = 4;
			this.tabsTabPage.Controls.Add(this.tabUnitLabel);
			this.tabsTabPage.Controls.Add(this.alignmentGroupBox);
			this.tabsTabPage.Controls.Add(this.removeAllButton);
			this.tabsTabPage.Controls.Add(this.removeButton);
			this.tabsTabPage.Controls.Add(this.tabValueTextBox);
			this.tabsTabPage.Controls.Add(this.addButton);
			this.tabsTabPage.Controls.Add(this.tabGrid);
			this.tabsTabPage.Location = new System.Drawing.Point(4, 22);
			this.tabsTabPage.Name = "tabsTabPage";
			this.tabsTabPage.Padding = new System.Windows.Forms.Padding(3);
			this.tabsTabPage.Size = new System.Drawing.Size(388, 283);
			this.tabsTabPage.TabIndex = 1;
			this.tabsTabPage.Text = "##Tabs";
			this.tabsTabPage.UseVisualStyleBackColor = true;
			this.tabUnitLabel.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.tabUnitLabel.AutoSize = true;
			this.tabUnitLabel.Location = new System.Drawing.Point(221, 11);
			this.tabUnitLabel.Name = "tabUnitLabel";
			this.tabUnitLabel.Size = new System.Drawing.Size(25, 13);
			this.tabUnitLabel.TabIndex = 1;
			this.tabUnitLabel.Text = "......";
			this.alignmentGroupBox.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.alignmentGroupBox.Controls.Add(this.rightRadioButton);
			this.alignmentGroupBox.Controls.Add(this.centerRadioButton);
			this.alignmentGroupBox.Controls.Add(this.leftRadioButton);
			this.alignmentGroupBox.Location = new System.Drawing.Point(252, 35);
			this.alignmentGroupBox.Name = "alignmentGroupBox";
			this.alignmentGroupBox.Size = new System.Drawing.Size(130, 95);
			this.alignmentGroupBox.TabIndex = 4;
			this.alignmentGroupBox.TabStop = false;
			this.alignmentGroupBox.Text = "##TabAlignment";
			this.alignmentGroupBox.Visible = false;
			this.rightRadioButton.AutoSize = true;
			this.rightRadioButton.Location = new System.Drawing.Point(7, 66);
			this.rightRadioButton.Name = "rightRadioButton";
			this.rightRadioButton.Size = new System.Drawing.Size(129, 17);
			this.rightRadioButton.TabIndex = 2;
			this.rightRadioButton.TabStop = true;
			this.rightRadioButton.Text = "##RightTabAlignment";
			this.rightRadioButton.UseVisualStyleBackColor = true;
			this.rightRadioButton.CheckedChanged += new System.EventHandler(this.rightRadioButton_CheckedChanged);
			this.centerRadioButton.AutoSize = true;
			this.centerRadioButton.Location = new System.Drawing.Point(7, 43);
			this.centerRadioButton.Name = "centerRadioButton";
			this.centerRadioButton.Size = new System.Drawing.Size(135, 17);
			this.centerRadioButton.TabIndex = 1;
			this.centerRadioButton.TabStop = true;
			this.centerRadioButton.Text = "##CenterTabAlignment";
			this.centerRadioButton.UseVisualStyleBackColor = true;
			this.centerRadioButton.CheckedChanged += new System.EventHandler(this.centerRadioButton_CheckedChanged);
			this.leftRadioButton.AutoSize = true;
			this.leftRadioButton.Location = new System.Drawing.Point(7, 20);
			this.leftRadioButton.Name = "leftRadioButton";
			this.leftRadioButton.Size = new System.Drawing.Size(122, 17);
			this.leftRadioButton.TabIndex = 0;
			this.leftRadioButton.TabStop = true;
			this.leftRadioButton.Text = "##LeftTabAlignment";
			this.leftRadioButton.UseVisualStyleBackColor = true;
			this.leftRadioButton.CheckedChanged += new System.EventHandler(this.leftRadioButton_CheckedChanged);
			this.removeAllButton.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.removeAllButton.Location = new System.Drawing.Point(252, 254);
			this.removeAllButton.Name = "removeAllButton";
			this.removeAllButton.Size = new System.Drawing.Size(90, 23);
			this.removeAllButton.TabIndex = 6;
			this.removeAllButton.Text = "##RemoveAll";
			this.removeAllButton.UseVisualStyleBackColor = true;
			this.removeAllButton.Click += new System.EventHandler(this.removeAllButton_Click);
			this.removeButton.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.removeButton.Location = new System.Drawing.Point(252, 225);
			this.removeButton.Name = "removeButton";
			this.removeButton.Size = new System.Drawing.Size(90, 23);
			this.removeButton.TabIndex = 5;
			this.removeButton.Text = "##Remove";
			this.removeButton.UseVisualStyleBackColor = true;
			this.removeButton.Click += new System.EventHandler(this.removeButton_Click);
			this.tabValueTextBox.AcceptsReturn = true;
			this.tabValueTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.tabValueTextBox.Location = new System.Drawing.Point(6, 8);
			this.tabValueTextBox.Name = "tabValueTextBox";
			this.tabValueTextBox.Size = new System.Drawing.Size(209, 20);
			this.tabValueTextBox.TabIndex = 0;
			this.tabValueTextBox.TextChanged += new System.EventHandler(this.tabValueTextBox_TextChanged);
			this.tabValueTextBox.Enter += new System.EventHandler(this.tabValueTextBox_Enter);
			this.tabValueTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tabValueTextBox_KeyDown);
			this.tabValueTextBox.Leave += new System.EventHandler(this.tabValueTextBox_Leave);
			this.addButton.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.addButton.Location = new System.Drawing.Point(252, 6);
			this.addButton.Name = "addButton";
			this.addButton.Size = new System.Drawing.Size(130, 23);
			this.addButton.TabIndex = 2;
			this.addButton.Text = "##Add";
			this.addButton.UseVisualStyleBackColor = true;
			this.addButton.Click += new System.EventHandler(this.addButton_Click);
			this.tabGrid.AllowAddNewRow = false;
			this.tabGrid.AllowColumnDrag = false;
			this.tabGrid.AllowMultiSelect = false;
			this.tabGrid.AllowRowDrag = false;
			this.tabGrid.AllowSort = true;
			this.tabGrid.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right));
			this.tabGrid.BackColor = System.Drawing.SystemColors.Window;
			this.tabGrid.CurrentColumnIndex = 1;
			this.tabGrid.CurrentRowIndex = 1;
			this.tabGrid.EditStyle = GarreTix.Controls.FastGrid.EditStyle.TextBox;
			this.tabGrid.FixedCellEditStyle = ((GarreTix.Controls.FastGrid.EditStyle)(-1));
			this.tabGrid.FixedColumns = 1;
			this.tabGrid.FixedRows = 1;
			this.tabGrid.Location = new System.Drawing.Point(6, 34);
			this.tabGrid.Name = "tabGrid";
			this.tabGrid.OffsetX = 0;
			this.tabGrid.OffsetY = 0;
			this.tabGrid.Size = new System.Drawing.Size(240, 243);
			this.tabGrid.TabIndex = 3;
			this.tabGrid.VerticalTextInColumns = false;
			this.tabGrid.Zoom = 1f;
			this.tabGrid.CurrentRowChanged += new System.EventHandler(this.tabGrid_CurrentRowChanged);
			this.tabGrid.CellEdited += new GarreTix.Controls.FastGrid.FastGrid.CellEditedEventHandler(this.tabGrid_CellEdited);
			this.tabGrid.Load += new System.EventHandler(this.tabGrid_Load);
			base.AcceptButton = this.okButton;
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			base.CancelButton = this.cancelButton;
			base.ClientSize = new System.Drawing.Size(420, 362);
			base.Controls.Add(this.tabControl);
			base.Controls.Add(this.okButton);
			base.Controls.Add(this.cancelButton);
			base.Location = new System.Drawing.Point(0, 0);
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(436, 400);
			base.Name = "ParagraphForm";
			base.ShowIcon = false;
			base.ShowInTaskbar = false;
			base.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "ParagraphForm";
			this.tabControl.ResumeLayout(false);
			this.generalTabPage.ResumeLayout(false);
			this.parAlignmentGroupBox.ResumeLayout(false);
			this.parAlignmentGroupBox.PerformLayout();
			this.stopsGroupBox.ResumeLayout(false);
			this.stopsGroupBox.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.firstLineIndentUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.leftIndentUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.rightIndentUpDown)).EndInit();
			this.spacingGroupBox.ResumeLayout(false);
			this.spacingGroupBox.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.lineSpacingUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.spaceBeforeUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.spaceAfterUpDown)).EndInit();
			this.tabsTabPage.ResumeLayout(false);
			this.tabsTabPage.PerformLayout();
			this.alignmentGroupBox.ResumeLayout(false);
			this.alignmentGroupBox.PerformLayout();
			this.ResumeLayout(false);
		}
	}
}
