/*
 * Shows one paragraph's layout for editing and turns the user's choices into a single undoable
 * command. The constructor copies the incoming ParagraphDefinition into the General page's
 * controls and its tab stops into tabGrid. Each grid row keeps the TabDefinition object itself in
 * a hidden column. The radio-button, cell-edit and unit handlers change that object directly and
 * then redraw its row. When OK is pressed, BuildResultCommand reads the controls and the grid back
 * into a CombinedCommand, which the caller gets from ResultCommand.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using GarreTix.Common.Commands;
using GarreTix.Common.Geometry;
using GarreTix.Common.TextRendering;
using GarreTix.Common.Utils;
using GarreTix.Controls.Base;
using GarreTix.Controls.FastGrid;
using GarreTix.Controls.FormattedTextBox.Commands;
using HorizontalAlignment = GarreTix.Common.TextRendering.HorizontalAlignment;
using TabAlignment = GarreTix.Common.TextRendering.TabAlignment;

namespace ElleRen.Forms.ProjectDocumenting.Dialogs
{
    public partial class ParagraphForm : DialogForm
    {
        /// <summary>
        /// Null until OK is clicked, because resultCommand is only assigned in BuildResultCommand;
        /// a cancelled dialog leaves it null.
        /// </summary>
        public Command ResultCommand
        {
            get
            {
                return resultCommand;
            }
        }

        /// <summary>
        /// Unit the tab offsets are shown in. It starts at the enum's default and is only changed
        /// in UnitComboBox_SelectedIndexChanged.
        /// </summary>
        private LengthUnit activeUnit;
        private FormattedText content;
        private ParagraphDefinition definition;
        private int selectionStart;
        private int selectionLength;
        private Command resultCommand;
        /// <summary>
        /// Column fields kept so cells can be addressed by column. tabColumn is declared second but
        /// added to the grid last, as the hidden fifth column.
        /// </summary>
        private GridColumn valueColumn;
        private GridColumn tabColumn;
        private GridColumn alignmentColumn;
        private GridColumn leaderColumn;

        public override string LocalizedFormName
        {
            get { return "ParagraphForm"; }
        }

        /// <summary>
        /// InitializeTabGrid must run before BindData, because BindTabs adds rows into those
        /// columns. The fields must be set first too, since BindData reads definition.
        /// </summary>
        public ParagraphForm(FormattedText content, ParagraphDefinition definition, int selectionStart, int selectionLength)
        {
            InitializeComponent();
            InitializeScalingAndTheme();
            InitializeTabGrid();
            this.content = content;
            this.definition = definition;
            this.selectionStart = selectionStart;
            this.selectionLength = selectionLength;
            BindData();
        }

        /// <summary>
        /// Column order is fixed: an unnamed 20-pixel column (the designer's single fixed column),
        /// value, alignment, leader, then the hidden TabDefinition. The row arrays in
        /// AddTabDefinitionToGrid and UpdateRow rely on this order.
        /// </summary>
        private void InitializeTabGrid()
        {
            tabGrid.ClearColumns();
            tabGrid.ClearNonFixedRows();
            tabGrid.AddColumn("", "", 20);
            this.valueColumn = new GridColumn(tabGrid.Data, "ValueColumn", GarreTix.Localization.Localizer.Instance.GetLocalized(LocalizedFormName, "Form", "ValueColumn"));
            this.valueColumn.BasicWidth = 120;
            this.valueColumn.IsEditable = true;
            tabGrid.AddColumn(this.valueColumn);
            this.alignmentColumn = new GridColumn(tabGrid.Data, "AlignmentColumn", GarreTix.Localization.Localizer.Instance.GetLocalized(LocalizedFormName, "Form", "AlignmentColumn"));
            this.alignmentColumn.BasicWidth = 100;
            tabGrid.AddColumn(this.alignmentColumn);
            this.leaderColumn = new GridColumn(tabGrid.Data, "LeaderColumn", GarreTix.Localization.Localizer.Instance.GetLocalized(LocalizedFormName, "Form", "LeaderColumn"));
            this.leaderColumn.BasicWidth = 100;
            tabGrid.AddColumn(this.leaderColumn);
            this.tabColumn = new GridColumn(tabGrid.Data, "TabObjectColumn", "TabObject");
            this.tabColumn.Visible = false;
            tabGrid.AddColumn(this.tabColumn);
        }

        /// <summary>
        /// The up-downs get the definition's values as they are, with no unit conversion. Exactly
        /// one alignment radio is checked only if HorizontalAlignment is one of the four listed
        /// values.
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
            BindTabs();
            UnitDialogHelper.BindUnits(this.unitComboBox, definition.Unit, GetLabels());
        }

        private void BindTabs()
        {
            foreach (TabDefinition tab in this.definition.Tabs)
            {
                AddTabDefinitionToGrid(tab);
            }
        }

        /// <summary>
        /// The leader cell shows the leader character eight times, for example '.' gives "........"
        /// and ' ' gives a blank-looking cell. The last cell holds the live TabDefinition; for
        /// existing tabs this is the same instance found in definition.Tabs.
        /// </summary>
        private void AddTabDefinitionToGrid(TabDefinition tab)
        {
            this.tabGrid.AddRow(new object[] { null, tab.Offset, tab.Alignment, new string(tab.LeaderCharacter, 8), tab });
        }

        /// <summary>
        /// okButton has DialogResult.OK, so the dialog closes after this handler builds the
        /// command.
        /// </summary>
        private void okButton_Click(object sender, EventArgs e)
        {
            BuildResultCommand();
        }

        /// <summary>
        /// All eight commands act on the same selection range. They are bundled so the change
        /// applies as one step named "SetParagraph". Line spacing is passed as float; the other
        /// values are passed as double.
        /// </summary>
        private void BuildResultCommand()
        {
            List<Command> commandList = new List<Command>()
            {
                new SetAlignmentCommand(this.content, this.selectionStart, this.selectionLength, GetAlignment()),
                new SetFirstIndentCommand(this.content, this.selectionStart, this.selectionLength, (double)this.firstLineIndentUpDown.Value),
                new SetLeftIndentCommand(this.content, this.selectionStart, this.selectionLength, (double)this.leftIndentUpDown.Value),
                new SetRightIndentCommand(this.content, this.selectionStart, this.selectionLength, (double)this.rightIndentUpDown.Value),
                new SetSpaceBeforeCommand(this.content, this.selectionStart, this.selectionLength, (double)this.spaceBeforeUpDown.Value),
                new SetSpaceAfterCommand(this.content, this.selectionStart, this.selectionLength, (double)this.spaceAfterUpDown.Value),
                new SetLineSpacingCommand(this.content, this.selectionStart, this.selectionLength, (float)this.lineSpacingUpDown.Value),
                new SetTabsCommand(this.content, this.selectionStart, this.selectionLength, GetTabs())
            };
            this.resultCommand = new CombinedCommand("SetParagraph", commandList);
        }

        /// <summary>
        /// Falls back to Left when no radio button is checked.
        /// </summary>
        private HorizontalAlignment GetAlignment()
        {
            if (this.leftAlignmentRadioButton.Checked) return HorizontalAlignment.Left;
            else if (this.rightAlignmentRadioButton.Checked) return HorizontalAlignment.Right;
            else if (this.centerAlignmentRadioButton.Checked) return HorizontalAlignment.Center;
            else if (this.justifiedAlignmentRadioButton.Checked) return HorizontalAlignment.Justified;
            return HorizontalAlignment.Left;
        }

        /// <summary>
        /// The loop starts at 1 to skip the fixed header row. Rows whose hidden cell is empty or
        /// holds no TabDefinition are skipped.
        /// </summary>
        private List<TabDefinition> GetTabs()
        {
            List<TabDefinition> tabs = new List<TabDefinition>();
            for (int i = 1; i < this.tabGrid.Data.Rows.Count; i++)
            {
                GridCell cell = this.tabGrid.Data.GetCell(this.tabColumn, i);
                if (cell != null && cell.Value is TabDefinition tabDefinition)
                {
                    tabs.Add(tabDefinition);
                }
            }
            return tabs;
        }

        /// <summary>
        /// Alignment defaults to Left, and Right is tested before Center. Text that cannot be
        /// parsed gives offset 0 through ParseDouble's fallback. Afterwards the text is cleared and
        /// the new last row becomes current, so the radio buttons and later edits apply to it.
        /// </summary>
        private void AddButton_Click(object sender, EventArgs e)
        {
            TabAlignment alignment = TabAlignment.Left;
            if (this.rightRadioButton.Checked) alignment = TabAlignment.Right;
            else if (this.centerRadioButton.Checked) alignment = TabAlignment.Center;

            char leaderChar = GetSelectedTabGuideChar();

            TabDefinition td = new TabDefinition(alignment, Parsers.ParseDouble(this.tabValueTextBox.Text, 0d), leaderChar);
            AddTabDefinitionToGrid(td);
            this.tabValueTextBox.Text = "";
            this.tabGrid.CurrentRowIndex = this.tabGrid.Data.Rows.Count - 1;
        }

        /// <summary>
        /// The characters returned here must match the cases in TabGrid_CurrentRowChanged and the
        /// values passed to SetTabLeader. A space means no leader.
        /// </summary>
        private char GetSelectedTabGuideChar()
        {
            if (this.dotRadioButton.Checked) return '.';
            else if (this.hyphenRadioButton.Checked) return '-';
            else if (this.underscoreRadioButton.Checked) return '_';
            return ' ';
        }

        private void RemoveButton_Click(object sender, EventArgs e)
        {
            // The designer sets AllowMultiSelect to false, so at most one row is removed.
            tabGrid.RemoveSelectedRows();
        }

        private void RemoveAllButton_Click(object sender, EventArgs e)
        {
            // Clears only non-fixed rows, so the header row stays in place.
            tabGrid.ClearNonFixedRows();
        }

        /// <summary>
        /// The parsed value is written to the current row's TabDefinition, whichever cell was
        /// edited; text like "abc" becomes 0.
        /// </summary>
        private void TabGrid_CellEdited(object sender, CellEditedEventArgs e)
        {
            TabDefinition td = GetSelectedTabDefinition();
            if (td != null)
            {
                td.Offset = Parsers.ParseDouble(e.NewValue.ToString(), 0d);
            }
        }

        /// <summary>
        /// Setting Checked here raises the radio buttons' CheckedChanged handlers, which write the
        /// same alignment and leader back to this tab and redraw its row. Values without a case
        /// leave the buttons unchanged.
        /// </summary>
        private void TabGrid_CurrentRowChanged(object sender, System.EventArgs e)
        {
            TabDefinition td = GetSelectedTabDefinition();
            if (td != null)
            {
                switch (td.Alignment)
                {
                    case TabAlignment.Left:
                        this.leftRadioButton.Checked = true;
                        break;
                    case TabAlignment.Right:
                        this.rightRadioButton.Checked = true;
                        break;
                    case TabAlignment.Center:
                        this.centerRadioButton.Checked = true;
                        break;
                }

                switch (td.LeaderCharacter)
                {
                    case ' ':
                        this.noneGuideRadioButton.Checked = true;
                        break;
                    case '.':
                        this.dotRadioButton.Checked = true;
                        break;
                    case '-':
                        this.hyphenRadioButton.Checked = true;
                        break;
                    case '_':
                        this.underscoreRadioButton.Checked = true;
                        break;
                }
            }
        }

        /// <summary>
        /// Returns null when the current row has no cell in the hidden column or that cell holds
        /// something else.
        /// </summary>
        private TabDefinition GetSelectedTabDefinition()
        {
            GridCell cell = tabGrid.Data.TryGetCell(this.tabColumn.Index, tabGrid.CurrentRowIndex);
            if (cell != null && cell.Value is TabDefinition tabDefinition)
            {
                return tabDefinition;
            }
            return null;
        }

        /// <summary>
        /// None of the CheckedChanged handlers test Checked, so each also runs when its button is
        /// cleared, not just when it is set.
        /// </summary>
        private void LeftRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            SetTabAlignment(TabAlignment.Left);
        }

        /// <summary>
        /// Changes the shared TabDefinition object in place, then rewrites the row so the alignment
        /// cell shows the change.
        /// </summary>
        private void SetTabAlignment(TabAlignment tabAlignment)
        {
            TabDefinition td = GetSelectedTabDefinition();
            if (td != null)
            {
                td.Alignment = tabAlignment;
                UpdateRow(tabGrid.CurrentRowIndex, td);
            }
        }

        private void CenterRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            SetTabAlignment(TabAlignment.Center);
        }

        private void RightRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            SetTabAlignment(TabAlignment.Right);
        }

        /// <summary>
        /// Enter in the value box adds a tab; the Enter and Leave handlers stop Enter from also
        /// closing the dialog.
        /// </summary>
        private void TabValueTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                this.addButton.PerformClick();
            }
        }

        /// <summary>
        /// Removes okButton as AcceptButton while the value box has focus, so pressing Enter there
        /// does not confirm the dialog.
        /// </summary>
        private void TabValueTextBox_Enter(object sender, EventArgs e)
        {
            base.AcceptButton = null;
        }

        /// <summary>
        /// Makes okButton the AcceptButton again, undoing TabValueTextBox_Enter.
        /// </summary>
        private void TabValueTextBox_Leave(object sender, EventArgs e)
        {
            base.AcceptButton = this.okButton;
        }

        /// <summary>
        /// Lets the caller open the dialog on the Tabs page instead of General.
        /// </summary>
        public void SwitchToTabEditor()
        {
            tabControl.SelectTab(tabsTabPage);
        }

        /// <summary>
        /// The five unit captions, passed to UnitDialogHelper for both binding and relabelling.
        /// </summary>
        private Label[] GetLabels()
        {
            return new Label[] {
                rightIndentUnitLabel,
                firstLineIndentUnitLabel,
                spaceAfterUnitLabel,
                spaceBeforeUnitLabel,
                tabUnitLabel
            };
        }

        /// <summary>
        /// activeUnit must still hold the old unit while the controls and grid are converted. It is
        /// replaced only after that, and then the labels are refreshed.
        /// </summary>
        private void UnitComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            LengthUnit newUnit = (LengthUnit)this.unitComboBox.SelectedItem;
            if (this.activeUnit != newUnit)
            {
                UnitDialogHelper.SetNewUnit(this.activeUnit, newUnit, GetNumericUpDowns(), this.DeviceDpi);
                UpdateUnitInGrid(this.activeUnit, newUnit);
                this.activeUnit = newUnit;
                SetUnitLabels();
            }
        }

        /// <summary>
        /// Each offset is converted from that tab's own Unit, using DeviceDpi, and then tagged with
        /// newUnit. Example: if a tab's Unit already equals newUnit, the conversion leaves its
        /// value as it was.
        /// </summary>
        private void UpdateUnitInGrid(LengthUnit oldUnit, LengthUnit newUnit)
        {
            for (int i = 1; i < this.tabGrid.Data.Rows.Count; i++)
            {
                TabDefinition td = (TabDefinition)this.tabGrid.Data.Rows[i].GetCell(this.tabColumn).Value;
                td.Offset = (double)td.Unit.ConvertTo(newUnit, (decimal)td.Offset, this.DeviceDpi);
                td.Unit = newUnit;
                UpdateRow(i, td);
            }
        }

        /// <summary>
        /// Replaces every cell in row i using the same column order as AddTabDefinitionToGrid,
        /// keeping the grid in step with the changed object.
        /// </summary>
        private void UpdateRow(int i, TabDefinition tab)
        {
            this.tabGrid.Data.Rows[i].SetValues(new object[] { null, tab.Offset, tab.Alignment, new string(tab.LeaderCharacter, 8), tab });
        }

        /// <summary>
        /// The up-downs converted when the unit changes; lineSpacingUpDown is not in this list, so
        /// it is never converted.
        /// </summary>
        private GarreTix.Controls.ThemedControls.ThemedNumericUpDown[] GetNumericUpDowns()
        {
            return new GarreTix.Controls.ThemedControls.ThemedNumericUpDown[]
            {    
                leftIndentUpDown,
                rightIndentUpDown,
                firstLineIndentUpDown,
                spaceBeforeUpDown,
                spaceAfterUpDown
            };
        }

        private void SetUnitLabels()
        {
            UnitDialogHelper.SetUnitLabels(this.activeUnit, GetLabels());
        }

        private void NoneGuideRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            SetTabLeader(' ');
        }

        private void DotRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            SetTabLeader('.');
        }

        private void HyphenRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            SetTabLeader('-');
        }

        private void UnderscoreRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            SetTabLeader('_');
        }

        /// <summary>
        /// Works like SetTabAlignment: it changes the current tab's leader in place and redraws its
        /// row, so the leader cell shows eight of the new character.
        /// </summary>
        private void SetTabLeader(char leaderChar)
        {
            TabDefinition td = GetSelectedTabDefinition();
            if (td != null)
            {
                td.LeaderCharacter = leaderChar;
                UpdateRow(tabGrid.CurrentRowIndex, td);
            }
        }
    }
}
