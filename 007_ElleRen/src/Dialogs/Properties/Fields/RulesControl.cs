/*
 * Shows an element's rules in a grid and turns the user's changes into one save command. When the
 * page loads, each rule goes into a row: a new RuleField built from it sits in the hidden rule
 * column, and the source rule is kept in the row's Tag. The editor dialog and inline cell edits
 * change only the hidden-column object, so the sources stay untouched until the command runs. On
 * save, each data row's hidden object is paired with its Tag and passed to a ChangeRulesCommand.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using GarreTix.Controls.FastGrid;
using GarreTix.Controls.Utils;
using GarreTix.Localization;
using ElleRen.Core.Commands;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.Projecting;
using CommonCommands = GarreTix.Common.Commands;

namespace ElleRen.Dialogs.Properties.Fields
{
    public partial class RulesControl : PropertiesEditorPage, ILocalizable
    {
        public RulesControl(IPropertiesDialog propertiesForm, Project project)
            : base(propertiesForm, project)
        {
            // The columns must exist before ApplyLocalization sets their headers, so this order
            // matters.
            InitializeComponent();
            InitializeGrids();
            ApplyLocalization();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Button images are set at load time rather than in the constructor.
            SetButtonImages();
        }

        void SetButtonImages()
        {
            ruleMoveDownButton.SetButtonImage(Resources.Properties.Resources.Down1, this);
            ruleMoveUpButton.SetButtonImage(Resources.Properties.Resources.Up1, this);
        }

        void InitializeGrids()
        {
            InitializeRuleItemsGrid();
        }

        void InitializeRuleItemsGrid()
        {
            // Column 0 is the fixed marker column, 20 pixels wide; GetValuesForRuleItemGrid fills
            // it with an empty string.
            this.rulesGrid.Data.FixedColumns = 1;

            this.rulesGrid.Data.Columns[0].BasicWidth = 20;
            this.nameColumn = new GridColumn(this.rulesGrid.Data, "Name", "");
            this.nameColumn.IsEditable = true;
            this.nameColumn.EditorType = ValueEditorType.TextBox;
            this.rulesGrid.Data.AddColumn(this.nameColumn);
            this.contraintColumn = new GridColumn(this.rulesGrid.Data, "Constraint", "");
            this.contraintColumn.IsEditable = true;
            this.contraintColumn.EditorType = ValueEditorType.TextBox;
            this.rulesGrid.Data.AddColumn(this.contraintColumn);

            // The hidden column holds the RuleField object for the row, and save, edit and inline
            // editing all read it back from here.
            this.ruleColumn = new GridColumn(this.rulesGrid.Data, "Rule", "");
            this.ruleColumn.Visible = false;
            this.rulesGrid.Data.AddColumn(this.ruleColumn);
        }

        public string LocalizedFormName
        {
            get { return "RulesControl"; }
        }

        public SpecializedLocalizer ApplyLocalization()
        {
            SpecializedLocalizer localizer = Localizer.Instance.GetControlLocalizer(this);
            this.nameColumn.Header = localizer.Get("NameColumn", true);
            this.contraintColumn.Header = localizer.Get("ConstraintColumn", true);
            localizer.AutoLocalizeControl(this);
            return localizer;
        }

        protected override bool LoadElement(IConcreteDiagramElement item)
        {
            return this.LoadElement(item.ModelElement);
        }

        protected override bool LoadElement(IModelElement item)
        {
            // The cast throws if the model element has no rules, so this page only suits
            // IElementWithRules elements.
            IElementWithRules element = (IElementWithRules)item;
            LoadElementWithRuleItems(element);
            return true;
        }

        public CommonCommands.Command GetSaveCommand(IElementWithRules element)
        {
            List<CommonCommands.Command> commands = new List<CommonCommands.Command>();
            Dictionary<RuleField, RuleField> list = new Dictionary<RuleField, RuleField>();

            // Starts at 1 because row 0 is the fixed header row (FixedRows is 1).
            for (int r = 1; r < this.rulesGrid.Data.Rows.Count; r++)
            {
                GridRow row = this.rulesGrid.Data.Rows[r];
                if (!row.IsNewRow)
                {
                    RuleField ruleItem = (RuleField)(row.GetCell(this.ruleColumn).Value);
                    if (ruleItem != null)
                    {
                        // Key is the edited rule, value is the rule it was loaded from; rows added
                        // with the Add button have a null Tag. Rows that were removed are left
                        // out, and the pairs follow the grid's row order.
                        list.Add(ruleItem, (RuleField)(row.Tag));
                    }
                }
            }

            commands.Add(
                new ChangeRulesCommand(element, list));

            return new CommonCommands.CombinedCommand("RuleValuesChanged", commands);
        }

        public void LoadElementWithRuleItems(IElementWithRules element)
        {
            foreach (RuleField field in element.Rules)
            {
                // AddRuleItemToGrid makes each added row current; the check below then moves the
                // selection back to the first data row.
                AddRuleItemToGrid(new RuleField(field), field);
            }
            if (this.rulesGrid.Data.Rows.Count > 1)
                this.rulesGrid.CurrentRowIndex = 1;
            SetRuleItemButtons();
        }

        public override CommonCommands.Command GetSaveCommand(ref IConcreteDiagramElement item)
        {
            // Diagram-level elements give no command here; only the model-element overload saves
            // rules.
            return null;
        }

        public override CommonCommands.Command GetSaveCommand(ref IModelElement item)
        {
            IElementWithRules element = (IElementWithRules)item;
            return this.GetSaveCommand(element);
        }

        private void addRuleItemButton_Click(object sender, EventArgs e)
        {
            // The dialog starts from an empty rule, and Cancel leaves the grid unchanged.
            using (RuleEditorForm frm = new RuleEditorForm(this.Project, new RuleField("", (string)null)))
            {
                frm.ShowDialog(this);
                if (frm.DialogResult == DialogResult.OK)
                {
                    AddRuleItemToGrid(frm.Rule, null);
                }
            }
        }

        private void AddRuleItemToGrid(RuleField ruleItem, RuleField originalRuleItem)
        {
            GridRow row = this.rulesGrid.AddRow(false);
            row.SetValues(GetValuesForRuleItemGrid(ruleItem));
            // Tag is null for new rules, so the save command sees no source for them.
            row.Tag = originalRuleItem;
            this.rulesGrid.CurrentRowIndex = row.Index;
        }

        private void removeRuleItemButton_Click(object sender, EventArgs e)
        {
            this.rulesGrid.RemoveSelectedRows();
        }

        private object[] GetValuesForRuleItemGrid(RuleField ruleItem)
        {
            // The four slots follow the column order: marker, name, constraint and the hidden rule
            // object.
            object[] values1 = new object[4];
            values1[0] = "";
            values1[1] = ruleItem.Name;
            values1[2] = ruleItem.Constraint;
            values1[3] = ruleItem;

            return values1;
        }

        private RuleField GetRuleItemFromRow(GridRow row)
        {
            // Builds a separate rule from the visible name and constraint cells, for
            // ruleItemsGrid_CellEdited to use.
            RuleField ruleItem = new RuleField("");
            ruleItem.Name = (string)(row.GetCell(this.nameColumn).Value);
            ruleItem.Constraint = (string)(row.GetCell(this.contraintColumn).Value);
            return ruleItem;
        }

        private object[] GetRowValuesArray(DataGridViewRow row)
        {
            // Collects the cell values of a DataGridViewRow in column order.
            List<object> list = new List<object>(row.Cells.Count);
            foreach (DataGridViewCell cell in row.Cells)
            {
                list.Add(cell.Value);
            }
            return list.ToArray();
        }

        private void editRuleItemButton_Click(object sender, EventArgs e)
        {
            // The dialog gets the row's own rule object, or a blank rule if the row has none.
            using (RuleEditorForm frm = new RuleEditorForm(this.Project,
                                                           GetSelectedRuleItem()))
            {
                frm.ShowDialog(this);
                if (frm.DialogResult == DialogResult.OK)
                {
                    int index = GetSelectedRuleItemIndex();
                    if (index >= 0)
                    {
                        // SetValues also puts frm.Rule into the hidden column, while the row's Tag
                        // keeps the link to the rule the row was loaded from.
                        this.rulesGrid.Data.Rows[index].SetValues(GetValuesForRuleItemGrid(frm.Rule));
                    }
                }
            }
        }

        private int GetSelectedRuleItemIndex()
        {
            // Assumes at least one row is selected; SetRuleItemButtons only enables Edit while a
            // non-new data row is selected.
            if (this.rulesGrid.SelectedRows[0].GetCell(this.ruleColumn).Value == null)
                return -1;

            return this.rulesGrid.SelectedRows[0].Index;
        }

        private RuleField GetSelectedRuleItem()
        {
            RuleField item = this.rulesGrid.SelectedRows[0].GetCell(this.ruleColumn).Value as RuleField;
            if (item == null) return new RuleField("");
            return item;
        }

        private void ruleItemMoveDownButton_Click(object sender, EventArgs e)
        {
            this.rulesGrid.MoveDownSelectedRows();
        }

        private void ruleItemMoveUpButton_Click(object sender, EventArgs e)
        {
            this.rulesGrid.MoveUpSelectedRows();
        }

        private void ruleItemsGrid_CellEdited(object sender, CellEditedEventArgs e)
        {
            int index = e.RowIndex;
            // Reads the cells after the edit, so the values are the user's new text.
            RuleField otherRuleItem = GetRuleItemFromRow(this.rulesGrid.Data.Rows[index]);
            RuleField ruleItem = this.rulesGrid.Data.Rows[index].GetCell(this.ruleColumn).Value as RuleField;

            if (ruleItem != null)
            {
                // Copies the text into the existing object so the row keeps the same key for the
                // save command.
                ruleItem.Name = otherRuleItem.Name;
                ruleItem.Constraint = otherRuleItem.Constraint;
            }
            else
            {
                // A row typed straight into the new-row line has no rule yet, so it gets the
                // freshly built one.
                this.rulesGrid.Data.Rows[index].SetCell(this.ruleColumn, otherRuleItem);
            }
        }

        private void ruleItemsGrid_CurrentRowChanged(object sender, EventArgs e)
        {
            SetRuleItemButtons();
        }

        private void SetRuleItemButtons()
        {
            Boolean enabled;

            // With nothing selected, Edit and Remove are turned off.
            if (this.rulesGrid.SelectedRows.Count == 0)
            {
                enabled = false;
            }
            else
            {
                // The header row has index 0, which is below FixedRows (1), so selecting it
                // disables the buttons, as does selecting the new-row line.
                enabled = !this.rulesGrid.SelectedRows[0].IsNewRow &&
                          this.rulesGrid.SelectedRows[0].Index >= this.rulesGrid.Data.FixedRows;
            }

            this.editRuleButton.Enabled = enabled;
            this.removeRuleButton.Enabled = enabled;
        }

        private void ruleItemsGrid_DataChanged(object sender, EventArgs e)
        {
            // Any grid change, including moves and removals, tells the dialog that this page has
            // changes.
            this.FieldValueChanged();
        }
    }
}
