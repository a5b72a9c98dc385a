/*
 * Hosts an editor for a DecisionTable: a FastGrid whose first column holds condition and action
 * names and whose further columns hold one rule each, with a toolbar docked above it. BindData
 * rebuilds the whole grid from the model and tags rows with conditions or actions and columns with
 * rules, so each handler can map a cell back to model objects. Edits, drags and toolbar clicks
 * build commands and run them through the Project instead of changing the model themselves. The
 * grid is rebuilt when the project reports a command executed, undone or redone. Project and
 * DecisionTable must be set before the handlers run, since they dereference both.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using GarreTix.Common;
using GarreTix.Common.Commands;
using GarreTix.Common.Utils;
using GarreTix.Controls;
using GarreTix.Controls.BetterToolbars.Model;
using GarreTix.Controls.BetterToolbars.Toolbar;
using GarreTix.Controls.CommonDialogs;
using GarreTix.Controls.FastGrid;
using GarreTix.Localization;
using ElleRen.Core;
using ElleRen.Core.DiagramItems.DecisionTable;
using ElleRen.Core.Projecting;
using ElleRen.Printing.Tables;
using ElleRen.Resources.Properties;
using ElleRen.Svg;
using ElleRen.Core.Commands.DecisionTables;
using ElleRen.Core.Commands.Renaming;
using ElleRen.CustomDiagramCreation.PropertyEditors;

namespace ElleRen.Editors.DecisionTableEditor
{
	/// <summary>
	/// Grid layout built by BindData: row 0 is the fixed header row, followed by one row per
	/// condition, then a gray separator row, then one row per action. Column 0 is the fixed name
	/// column, and rule i sits in grid column i + 1. With three conditions and two actions, rows 1
	/// to 3 are conditions, row 4 is the separator and rows 5 and 6 are actions.
	/// </summary>
	public class DecisionTableEditorControl : UserControl, ILocalizable
	{
		private BetterToolbar mainToolbar;
		private Item addConditionButton;
		private Item addActionButton;
		private Item addRuleButton;
		private Item editConditionButton;
		private Item removeRowButton;
		private Item removeRuleButton;
		private Item sortButton;
		private Item calculateCoverageButton;
		private Item addMissingCombincationsButton;
		private Item exportButton;
		private Item printButton;

		private Item conditionsAscendingMenuItem;
		private Item conditionsDescendingMenuItem;
		private Item actionsAscendingMenuItem;
		private Item actionsDescendingMenuItem;

		private FastGrid decisionTableGrid;

		/// <summary>
		/// Shared combo items for YesNoUnknown condition rows; the third entry carries null, so an
		/// unknown answer is stored as a null bool? in the model.
		/// </summary>
		private List<object> yesNoUnknown = new List<object>() { new ObjectComboItem("Yes", true), new ObjectComboItem("No", false), new ObjectComboItem("Unknown", null) };

		private IContainer components = null;

		/// <summary>
		/// Key under which the localizer looks up this control's texts.
		/// </summary>
		public string LocalizedFormName
		{
			get { return "DecisionTableControl"; }
		}

		private Project project;
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Project Project
		{
			// Subscribes to the project's command events so that any executed, undone or redone
			// command rebuilds the grid.
			set
			{
				project = value;
				project.CommandExecuted += ProjectCommandExecuted;
				project.CommandRedone += Project_CommandRedone;
				project.CommandUndone += Project_CommandUndone;
			}
			get
			{
				return project;
			}
		}

		private DecisionTable decisionTable;
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public DecisionTable DecisionTable
		{
			// Assigning a table rebuilds the grid at once; null leaves only the empty header
			// column and row.
			set
			{
				decisionTable = value;
				BindData();
			}
			get
			{
				return decisionTable;
			}
		}

		/// <summary>
		/// Creates a new <see cref="DecisionTableEditorControl"/>.
		/// </summary>
		public DecisionTableEditorControl()
		{
			// The grid must exist before localization runs and before BindData can do anything,
			// since BindData returns early while the grid is null.
			InitializeComponent();

			ApplyLocalization();

			// The whole control is disabled when the decision table feature is not available, but
			// the toolbar is still built.
			Enabled = ApplicationInfo.IsAvailableFeature(ApplicationFeature.DecisionTables);
			InitializeToolbar();
		}

		/// <summary>
		/// Initializes the toolbar.
		/// </summary>
		private void InitializeToolbar()
		{
			SpecializedLocalizer localizer = Localizer.Instance.GetLocalizer(this);

			// Toolbar creation
			mainToolbar = new BetterToolbar();
			mainToolbar.Renderer = ApplicationDefaults.DefaultBetterToolbarRenderer;
			mainToolbar.Localizer = localizer;
			mainToolbar.AutoHeight = true;
			mainToolbar.Dock = DockStyle.Top;
			mainToolbar.Visible = true;
			// The toolbar is added after the fill-docked grid, so it sits lower in the z-order and
			// WinForms docks it first; the grid then fills the space beneath it.
			Controls.Add(mainToolbar);

			// Add condition button
			addConditionButton = mainToolbar.AddButton("AddCondition", SvgIcon.FromBytes(Resources.Properties.Resources.Add1), AddConditionButton_Click, true);

			// Add action button
			addActionButton = mainToolbar.AddButton("AddAction", SvgIcon.FromBytes(Resources.Properties.Resources.Add1), AddActionButton_Click, true);

			// Add rule button
			addRuleButton = mainToolbar.AddButton("AddRule", SvgIcon.FromBytes(Resources.Properties.Resources.Add1), AddRuleButton_Click, true);

			mainToolbar.AddSeparator();

			// Edit condition button
			editConditionButton = mainToolbar.AddButton("EditCondition", SvgIcon.FromBytes(Resources.Properties.Resources.Edit1), EditConditionButton_Click, true);

			mainToolbar.AddSeparator();

			// Remove row button
			removeRowButton = mainToolbar.AddButton("RemoveRow", SvgIcon.FromBytes(Resources.Properties.Resources.Delete1), RemoveRowButton_Click, true);

			// Remove rule button
			removeRuleButton = mainToolbar.AddButton("RemoveRule", SvgIcon.FromBytes(Resources.Properties.Resources.Delete1), RemoveRuleButton_Click, true);

			mainToolbar.AddSeparator();

			// Sort rules
			sortButton = mainToolbar.AddDropDownButton("Sort", SvgIcon.FromBytes(Resources.Properties.Resources.Order), false);

			// The sort drop-down offers ascending and descending order for conditions and for
			// actions; each item runs a sort command on the current table.
			conditionsAscendingMenuItem = sortButton.AddItem("ConditionsAscending", ConditionsAscendingMenuItem_Click);
			conditionsDescendingMenuItem = sortButton.AddItem("ConditionsDescending", ConditionsDescendingMenuItem_Click);
			sortButton.AddSeparator();
			actionsAscendingMenuItem = sortButton.AddItem("ActionsAscending", ActionsAscendingMenuItem_Click);
			actionsDescendingMenuItem = sortButton.AddItem("ActionsDescending", ActionsDescendingMenuItem_Click);
			sortButton.AddSeparator();

			mainToolbar.AddSeparator();

			// Calculate coverage
			calculateCoverageButton = mainToolbar.AddButton("CalculateCoverage", SvgIcon.FromBytes(Resources.Properties.Resources.Calculate), CalculateCoverageButton_Click, false);
			// Both coverage buttons act on the whole table, not on the current selection.
			addMissingCombincationsButton = mainToolbar.AddButton("AddMissingCombinations", SvgIcon.FromBytes(Resources.Properties.Resources.AddMissingCombinations), AddMissingCombinationsButton_Click, false);


			mainToolbar.AddSeparator();

			// Export button
			exportButton = mainToolbar.AddButton("Export", SvgIcon.FromBytes(Resources.Properties.Resources.Export1), ExportButton_Click, false);
			// Print button
			printButton = mainToolbar.AddButton("Print", SvgIcon.FromBytes(Resources.Properties.Resources.Print1), PrintButton_Click, false);
		}

		private void AddMissingCombinationsButton_Click(object sender, ItemEventArgs e)
		{
			// The grid is rebuilt explicitly after executing, in addition to the rebuild done by
			// the project event handlers.
			var clearCmd = decisionTable.AddMissingCombinationsCommand();
			project.Execute(clearCmd);
			BindData();
		}

		private void CalculateCoverageButton_Click(object sender, ItemEventArgs e)
		{
			// The percentage is shown with two decimals and a percent sign, so 87.5 becomes "87.50
			// %".
			string coveragePercentage = decisionTable.CalculateCoveragePercentage().ToString("0.00") + " %";
			Localizer.Instance.ShowLocalizedMessageBox("DecisionTableCoverage", coveragePercentage, MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		/// <summary>
		/// Binds the data.
		/// </summary>
		private void BindData()
		{
			// The guard covers a DecisionTable set while the grid does not exist; nothing is drawn
			// in that case.
			if (decisionTableGrid == null) return;
			decisionTableGrid.BeginUpdate();
			decisionTableGrid.Clear();
			decisionTableGrid.FixedCellEditStyle = EditStyle.None;

			// Column 0 is an editable text column, so condition and action names can be renamed in
			// place; see DecisionTableGrid_CellEdited.
			GridColumn headerColumn = decisionTableGrid.AddColumn("", "");
			headerColumn.IsEditable = true;
			headerColumn.EditorType = ValueEditorType.TextBox;


			// This fixed header row shows the rule names. BindData sets no tag on it, so the value
			// loops and the row-removal and drag handlers find no condition or action here.
			decisionTableGrid.AddRow(false);

			if (decisionTable != null)
			{
				// With no conditions All returns true, so an empty table also gets narrow 40 pixel
				// rule columns.
				bool narrowColumns = decisionTable.Conditions.All(x => x.ValueType == DecisionTableValueType.Boolean || x.ValueType == DecisionTableValueType.YesNoUnknown);

				BindColumns(narrowColumns);
				BindConditions();

				// The gray separator row has no tag, so BindValues, removal and drag handling skip
				// it. Making it read-only keeps it from being edited.
				GridRow emptyRow = decisionTableGrid.AddRow(new object[] { "" });
				emptyRow.Style = new GridStyle() { BackgroundColor = System.Drawing.Color.Gray };
				emptyRow.IsEditable = false;
				BindActions();
				BindValues();
			}
			decisionTableGrid.AutoSizeColumns();

			// After auto-sizing, each column, the name column included, gets 60 extra pixels when
			// any condition uses a typed editor (date, text, numeric, time or custom). This leaves
			// room for the operator and value shown in those cells.
			if (decisionTable != null && decisionTable.Conditions.Any(x => x.ValueType != DecisionTableValueType.Boolean && x.ValueType != DecisionTableValueType.YesNoUnknown))
			{
				decisionTableGrid.Data.Columns.ForEach(x => x.BasicWidth = x.BasicWidth + 60);
			}



			decisionTableGrid.EndUpdate();
		}

		/// <summary>
		/// Binds the columns.
		/// </summary>
		/// <param name="narrowColumns"></param>
		private void BindColumns(bool narrowColumns)
		{
			foreach (var rule in decisionTable.Rules)
			{
				// The column tag is how the cell-edit, remove-rule and column-drag handlers find
				// the rule behind a grid column.
				GridColumn column = decisionTableGrid.AddColumn(rule.Name, rule.Name);
				column.EditorType = ValueEditorType.None;
				column.Alignment = StringAlignment.Center;
				column.IsEditable = true;
				column.BasicWidth = narrowColumns ? 40 : 130;
				column.Tag = rule;
			}
		}

		/// <summary>
		/// Binds the conditions.
		/// </summary>
		private void BindConditions()
		{
			foreach (var condition in decisionTable.Conditions)
			{
				GridRow row = decisionTableGrid.AddRow(new object[] { condition.Name });
				row.Tag = condition;
				// The editor type is set per row, since the cells of one condition row share its
				// value type across all rules.
				SetEditorType(row, condition);
			}
		}

		/// <summary>
		/// Binds the actions.
		/// </summary>
		private void BindActions()
		{
			foreach (var action in decisionTable.Actions)
			{
				GridRow row = decisionTableGrid.AddRow(new object[] { action.Name });
				row.Tag = action;
				// Action cells are check boxes: checked means the rule includes that action.
				row.EditorType = ValueEditorType.CheckBox;
			}
		}

		/// <summary>
		/// Binds the values.
		/// </summary>
		private void BindValues()
		{
			// Each rule fills its own grid column at ruleIndex + 1, skipping the name column. Rows
			// start at 1 to skip the header.
			for (int ruleIndex = 0; ruleIndex < decisionTable.Rules.Count; ruleIndex++)
			{
				DecisionTableRule rule = decisionTable.Rules[ruleIndex];
				for (int rowIndex = 1; rowIndex < decisionTableGrid.Data.Rows.Count; rowIndex++)
				{
					var element = decisionTableGrid.Data.Rows[rowIndex].Tag;
					DecisionTableCondition condition = element as DecisionTableCondition;
					if (condition != null)
					{
						DecisionTableValue value;
						// Conditions that a rule has no value for leave their cell unset.
						if (rule.Conditions.TryGetValue(condition, out value))
						{
							// Boolean, YesNoUnknown and Custom cells hold the raw value. The other
							// types hold a ValueWithOperator, which pairs the operator with the
							// value for the custom editors and for GetConditionValue and
							// GetConditionOperator.
							if (value.ValueType == DecisionTableValueType.Boolean || value.ValueType == DecisionTableValueType.YesNoUnknown || value.ValueType == DecisionTableValueType.Custom)
								decisionTableGrid.Data.SetCell(ruleIndex + 1, rowIndex, value.Value);
							else
								decisionTableGrid.Data.SetCell(ruleIndex + 1, rowIndex, new ValueWithOperator(value.ValueOperator, value.Value));
						}
					}
					else
					{
						// We will mark action as true/false
						DecisionTableAction action = element as DecisionTableAction;
						if (action != null)
						{
							// Every action cell is set explicitly to true or false, so unchecked
							// cells also carry a value.
							if (rule.Actions.Contains(action))
							{
								GridCell cellWithAction = decisionTableGrid.Data.SetCell(ruleIndex + 1, rowIndex, true);
							}
							else
							{
								GridCell cellWithAction = decisionTableGrid.Data.SetCell(ruleIndex + 1, rowIndex, false);
							}
						}

					}
				}
			}
		}

		/// <summary>
		/// Sets the editor type.
		/// </summary>
		/// <param name="row"></param>
		/// <param name="condition"></param>
		private void SetEditorType(GridRow row, DecisionTableCondition condition)
		{
			// Boolean rows get a check box, and YesNoUnknown and Custom rows a combo box. All
			// other types get a custom editor that DecisionTableGrid_EditorShowing supplies when a
			// cell is opened.
			switch (condition.ValueType)
			{
				case DecisionTableValueType.Boolean:
					row.EditorType = ValueEditorType.CheckBox;
					break;
				case DecisionTableValueType.YesNoUnknown:
				{
					row.EditorType = ValueEditorType.ComboBox;
					row.Items = new ItemsDefinition(yesNoUnknown);
					break;
				}
				case DecisionTableValueType.Custom:
				{
					row.EditorType = ValueEditorType.ComboBox;
					// The custom option strings are boxed into an object list because
					// ItemsDefinition is built here from a List<object>, as with yesNoUnknown.
					row.Items = new ItemsDefinition(condition.CustomOptions.Select<string, object>(x => x).ToList());
					break;
				}
				default:
					row.EditorType = ValueEditorType.WithCustomEditor;
					break;
			}
		}

		#region Events
		public void ProjectCommandExecuted(object sender, CommandEventArgs e)
		{
			BindData();
		}

		private void AddConditionButton_Click(object sender, EventArgs e)
		{
			// The form is built from the table, and its result is copied into an
			// AddConditionCommand so the addition goes through the project's command handling.
			using (ConditionForm frm = new ConditionForm(decisionTable))
			{
				frm.Owner = ParentForm;
				if (frm.ShowDialog() == DialogResult.OK)
				{
					AddConditionCommand cmd = new AddConditionCommand(decisionTable, frm.Condition.Name, frm.Condition.ValueType, frm.Condition.CustomOptions.ToList());
					project.Execute(cmd);
				}
			}
		}

		private void Project_CommandUndone(object sender, CommandEventArgs e)
		{
			BindData();
		}

		private void Project_CommandRedone(object sender, CommandEventArgs e)
		{
			BindData();
		}

		public SpecializedLocalizer ApplyLocalization()
		{
			SpecializedLocalizer localizer = Localizer.Instance.GetControlLocalizer(this);
			localizer.AutoLocalizeControl(this);
			return localizer;
		}

		private void AddActionButton_Click(object sender, EventArgs e)
		{
			// A null result ends the method without adding anything.
			string userInputActionName = InputForm.ShowLocalizedInputBox(this, "AddActionTitle", "AddActionText");
			if (userInputActionName != null)
			{
				AddActionCommand cmd = new AddActionCommand(decisionTable, userInputActionName);
				project.Execute(cmd);
			}
		}

		private void AddRuleButton_Click(object sender, EventArgs e)
		{
			// The new rule is created entirely by the command; the grid shows it once it is
			// rebuilt.
			AddRuleCommand cmd = new AddRuleCommand(decisionTable);
			project.Execute(cmd);
		}

		private void RemoveRowButton_Click(object sender, EventArgs e)
		{
			// The current row's tag decides what gets removed. Header and separator rows, or no
			// current row, carry neither an action nor a condition, so nothing happens.
			var element = decisionTableGrid.CurrentRow?.Tag;
			DecisionTableAction action = element as DecisionTableAction;
			if (action != null)
			{
				if (Localizer.Instance.ShowLocalizedMessageBox("DeleteDecisionTableAction", action.Name, MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
				{
					RemoveActionCommand cmd = new RemoveActionCommand(decisionTable, action);
					project.Execute(cmd);
				}
			}
			else
			{
				DecisionTableCondition condition = element as DecisionTableCondition;
				if (condition != null)
				{
					if (Localizer.Instance.ShowLocalizedMessageBox("DeleteDecisionTableCondition", condition.Name, MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
					{
						RemoveConditionCommand cmd = new RemoveConditionCommand(decisionTable, condition);
						project.Execute(cmd);
					}
				}
			}
		}

		private void RemoveRuleButton_Click(object sender, EventArgs e)
		{
			// The current column's tag identifies the rule. The name column carries no rule, so
			// selecting it removes nothing.
			DecisionTableRule rule = decisionTableGrid.CurrentColumn?.Tag as DecisionTableRule;
			if (rule != null)
			{
				if (Localizer.Instance.ShowLocalizedMessageBox("DeleteDecisionTableRule", rule.Name, MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
				{
					RemoveRuleCommand cmd = new RemoveRuleCommand(decisionTable, rule);
					project.Execute(cmd);
				}
			}
		}

		private void ConditionsAscendingMenuItem_Click(object sender, EventArgs e)
		{
			SortConditionsCommand cmd = new SortConditionsCommand(decisionTable, SortType.Ascending);
			project.Execute(cmd);
		}

		private void ConditionsDescendingMenuItem_Click(object sender, EventArgs e)
		{
			SortConditionsCommand cmd = new SortConditionsCommand(decisionTable, SortType.Descending);
			project.Execute(cmd);
		}

		private void ActionsAscendingMenuItem_Click(object sender, EventArgs e)
		{
			SortActionsCommand cmd = new SortActionsCommand(decisionTable, SortType.Ascending);
			project.Execute(cmd);
		}

		private void ActionsDescendingMenuItem_Click(object sender, EventArgs e)
		{
			SortActionsCommand cmd = new SortActionsCommand(decisionTable, SortType.Descending);
			project.Execute(cmd);
		}


		private void ExportButton_Click(object sender, EventArgs e)
		{
			// Export is delegated entirely to the grid's own save routine.
			this.decisionTableGrid.Save();
		}

		private void PrintButton_Click(object sender, EventArgs e)
		{
			// The print form receives the grid itself, so it prints what the grid currently shows.
			using (TablePrintForm frm = new TablePrintForm(decisionTableGrid))
			{
				frm.ShowDialog(ParentForm);
			}
		}

		/// <summary>
		/// Only rows set to WithCustomEditor, that is Date, Text, Numeric and Time conditions, get
		/// an editor here. Each editor is placed over the cell and starts from the cell's current
		/// value, which BindValues stored as a ValueWithOperator.
		/// </summary>
		private void DecisionTableGrid_EditorShowing(object sender, CustomEditorEventArgs e)
		{
			GridRow row = e.Row;
			var cell = row.Tag;
			DecisionTableCondition condition = cell as DecisionTableCondition;
			if (condition != null)
			{
				switch (condition.ValueType)
				{
					case DecisionTableValueType.Date:
						e.Editor = new DateValueEditor() { Bounds = e.CellBounds, EditedContent = e.Cell.Value };
						break;
					case DecisionTableValueType.Text:
						e.Editor = new TextValueEditor() { Bounds = e.CellBounds, EditedContent = e.Cell.Value };
						break;
					case DecisionTableValueType.Numeric:
						e.Editor = new DecimalValueEditor() { Bounds = e.CellBounds, EditedContent = e.Cell.Value };
						break;
					case DecisionTableValueType.Time:
						e.Editor = new TimeValueEditor() { Bounds = e.CellBounds, EditedContent = e.Cell.Value };
						break;
				}
			}
		}

		private void DecisionTableGrid_CellEdited(object sender, CellEditedEventArgs e)
		{
			// The top-left corner cell belongs to neither a rule nor a name, so edits there are
			// ignored; DecisionTableGrid_BeforeEditing also blocks them.
			if (e.RowIndex == 0 && e.ColumnIndex == 0) return;
			DecisionTableRule rule = decisionTableGrid.Data.Columns[e.ColumnIndex].Tag as DecisionTableRule;
			if (rule != null)
			{
				var element = decisionTableGrid.Data.Rows[e.RowIndex].Tag;
				DecisionTableCondition condition = element as DecisionTableCondition;
				if (condition != null)
				{
					// The value and operator are read from the same edited value, and
					// GetConditionOperator falls back to Equals for the untyped kinds.
					object value = GetConditionValue(condition, e.NewValue);
					DecisionTableValueOperator op = GetConditionOperator(condition, e.NewValue);
					SetValueToRuleCommand cmd = new SetValueToRuleCommand(rule, condition, op, value);
					project.Execute(cmd);
				}
				else
				{
					DecisionTableAction action = element as DecisionTableAction;
					if (action != null)
					{
						// An action cell toggles from the rule's current membership rather than
						// from the check box's new value. The edit removes the action when the
						// rule has it and adds it otherwise.
						if (rule.Actions.Contains(action))
						{
							RemoveActionFromRuleCommand cmd = new RemoveActionFromRuleCommand(rule, action);
							project.Execute(cmd);
						}
						else
						{
							AddActionToRuleCommand cmd = new AddActionToRuleCommand(rule, action);
							project.Execute(cmd);
						}
					}
				}
			}

			// Editing the header row renames the rule of that column. Editing column 0 renames the
			// condition or action of that row, and the separator row matches neither.
			if (e.RowIndex == 0)
			{
				if (rule != null)
				{
					RenameCommand cmd2 = new RenameCommand(rule, null, e.NewValue as string);
					project.Execute(cmd2);
				}
			}
			else if (e.ColumnIndex == 0)
			{
				DecisionTableCondition condition = decisionTableGrid.Data.Rows[e.RowIndex].Tag as DecisionTableCondition;
				if (condition != null)
				{
					RenameCommand cmd2 = new RenameCommand(condition, null, e.NewValue as string);
					project.Execute(cmd2);
				}
				else
				{
					DecisionTableAction action = decisionTableGrid.Data.Rows[e.RowIndex].Tag as DecisionTableAction;
					if (action != null)
					{
						RenameCommand cmd2 = new RenameCommand(action, null, e.NewValue as string);
						project.Execute(cmd2);
					}
				}
			}
		}

		/// <summary>
		/// Turns the grid's edited value into the object stored in the rule. Date, Numeric, Text
		/// and Time cells hold a ValueWithOperator, so their plain value is taken from it. Custom
		/// cells hold the chosen string, and Boolean cells a bool. A YesNoUnknown cell may hold a
		/// combo item, whose payload is true, false or null, or a plain or nullable bool. Anything
		/// else becomes null, the unknown answer.
		/// </summary>
		private object GetConditionValue(DecisionTableCondition condition, object newValue)
		{
			switch (condition.ValueType)
			{
				case DecisionTableValueType.Date:
					return ((ValueWithOperator)newValue).Value;
				case DecisionTableValueType.Numeric:
					return ((ValueWithOperator)newValue).Value;
				case DecisionTableValueType.Text:
					return ((ValueWithOperator)newValue).Value;
				case DecisionTableValueType.Time:
					return ((ValueWithOperator)newValue).Value;
				case DecisionTableValueType.Custom:
					return (string)newValue;
				case DecisionTableValueType.Boolean:
					return (bool)newValue;
				case DecisionTableValueType.YesNoUnknown:
					{
						ObjectComboItem objectComboItem = newValue as ObjectComboItem;
						if (objectComboItem != null)
							return (bool?)objectComboItem.ObjectItem;
						if (newValue is bool?)
							return (bool?)newValue;
						if (newValue is bool)
							return (bool?)((bool)newValue);
						return null;
					}
				default:
					return null;
			}
		}

		/// <summary>
		/// The types edited without an operator always compare for equality. For the other types
		/// the operator comes from the ValueWithOperator produced by the custom editor.
		/// </summary>
		private DecisionTableValueOperator GetConditionOperator(DecisionTableCondition condition, object newValue)
		{
			if (condition.ValueType == DecisionTableValueType.Boolean || condition.ValueType == DecisionTableValueType.YesNoUnknown || condition.ValueType == DecisionTableValueType.Custom)
			{
				return DecisionTableValueOperator.Equals;
			}
			return ((ValueWithOperator)newValue).Operator;
		}

		private void DecisionTableGrid_ColumnMoved(object sender, ColumnMovedEventArgs e)
		{

		}

		private void DecisionTableGrid_RowMoved(object sender, RowMovedEventArgs e)
		{

		}

		/// <summary>
		/// Row drags never move grid rows themselves: the grid's move is cancelled and a move
		/// command reorders the model, after which the rebuilt grid shows the new order.
		/// </summary>
		private void DecisionTableGrid_BeforeRowMoved(object sender, RowMovedEventArgs e)
		{
			var condition = e.Row?.Tag as DecisionTableCondition;
			if (condition != null)
			{
				// The drop index is clamped to the last row, so dropping past the end targets the
				// final row. If the target row is a condition, the dragged condition takes that
				// condition's model index. Otherwise, for example on the separator or an action
				// row, it goes to the end of the conditions.
				DecisionTableCondition tarCondition = decisionTableGrid.Data.Rows[Math.Min(decisionTableGrid.Data.Rows.Count - 1, e.NewIndex)].Tag as DecisionTableCondition;

				if (tarCondition != null)
				{
					e.Cancel = true;
					var newIndex = decisionTable.Conditions.IndexOf(tarCondition);
					MoveConditionCommand cmd = new MoveConditionCommand(condition.Owner, condition, newIndex);
					project.Execute(cmd);
				}
				else
				{
					e.Cancel = true;

					var endIndex = decisionTable.Conditions.Count;
					MoveConditionCommand cmd = new MoveConditionCommand(condition.Owner, condition, endIndex);
					project.Execute(cmd);
				}

				// After the rebuild the selection follows the moved condition by searching the
				// rows for its tag; it falls back to row 0 if the condition is not found.
				decisionTableGrid.CurrentRowIndex = decisionTableGrid.Data.Rows.FirstOrDefault(x => x.Tag == condition)?.Index ?? 0;
			}

			var action = e.Row?.Tag as DecisionTableAction;
			if (action != null)
			{
				// Actions follow the same rules as conditions: dropping on an action takes its
				// index, and any other target moves the action to the end of the action list.
				DecisionTableAction tarAction = decisionTableGrid.Data.Rows[Math.Min(decisionTableGrid.Data.Rows.Count - 1, e.NewIndex)].Tag as DecisionTableAction;
				if (tarAction != null && e.NewIndex < decisionTableGrid.Data.Rows.Count)
				{
					e.Cancel = true;
					var newIndex = decisionTable.Actions.IndexOf(tarAction);
					MoveActionCommand cmd = new MoveActionCommand(action.Owner, action, newIndex);
					project.Execute(cmd);
				}
				else
				{
					e.Cancel = true;

					var endIndex = decisionTable.Actions.Count;
					MoveActionCommand cmd = new MoveActionCommand(action.Owner, action, endIndex);
					project.Execute(cmd);
				}
				decisionTableGrid.CurrentRowIndex = decisionTableGrid.Data.Rows.FirstOrDefault(x => x.Tag == action)?.Index ?? 0;
			}

		}

		private void DecisionTableGrid_BeforeColumnMoved(object sender, ColumnMovedEventArgs e)
		{
			var rule = e.Column?.Tag as DecisionTableRule;
			if (rule != null)
			{

				e.Cancel = true;
				// Grid column indices are offset by the name column, so dropping a rule at grid
				// column 3 moves it to rule index 2.
				MoveRuleCommand cmd = new MoveRuleCommand(rule.Owner, rule, e.NewIndex - 1);
				project.Execute(cmd);
				// Re-selects the moved rule's column after the rebuild by searching for its tag,
				// or falls back to column 0.
				decisionTableGrid.CurrentColumnIndex = decisionTableGrid.Data.Columns.FirstOrDefault(x => x.Tag == rule)?.Index ?? 0;
			}
		}

		private void EditConditionButton_Click(object sender, EventArgs e)
		{
			// Editing works only when the current row is a condition; action, header and separator
			// rows are ignored.
			DecisionTableCondition condition = decisionTableGrid.CurrentRow?.Tag as DecisionTableCondition;
			if (condition != null)
			{
				using (ConditionForm frm = new ConditionForm(condition))
				{
					frm.Owner = ParentForm;
					if (frm.ShowDialog() == DialogResult.OK)
					{
						// The form starts from the existing condition, and its result is applied
						// through a SetConditionCommand.
						SetConditionCommand cmd = new SetConditionCommand(condition, frm.Condition.Name, frm.Condition.ValueType, frm.Condition.CustomOptions.ToList());
						project.Execute(cmd);
					}
				}
			}
		}

		private void DecisionTableGrid_BeforeEditing(object sender, CellEventArgs e)
		{
			// Blocks editing of the top-left corner cell, which has no rule and no name behind it.
			if (e.ColumnIndex == 0 && e.RowIndex == 0)
				e.Cancel = true;
		}
		#endregion

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Configures the grid so its one fixed column and one fixed row match the name column and
		/// header row that BindData builds. Column and row dragging are enabled so the Before*Moved
		/// handlers can turn drags into move commands. Sorting, row adding and row deleting are
		/// turned off so the grid's layout stays tied to the model.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(DecisionTableEditorControl));
			decisionTableGrid = new FastGrid();
			SuspendLayout();
			// 
			// decisionTableGrid
			// 
			decisionTableGrid.AllowAddNewRow = false;
			decisionTableGrid.AllowColumnDrag = true;
			decisionTableGrid.AllowDeleteRow = false;
			decisionTableGrid.AllowEditing = true;
			decisionTableGrid.AllowMultiSelect = false;
			decisionTableGrid.AllowPasteRows = true;
			decisionTableGrid.AllowRowDrag = true;
			decisionTableGrid.AllowRowResizing = false;
			decisionTableGrid.AllowSort = false;
			decisionTableGrid.BackColor = SystemColors.Window;
			decisionTableGrid.ColumnAutoSize = false;
			decisionTableGrid.DefaultRowHeight = 25;
			decisionTableGrid.Dock = DockStyle.Fill;
			decisionTableGrid.EditStyle = EditStyle.Click;
			decisionTableGrid.ExtendLastColumn = false;
			decisionTableGrid.FixedCellEditStyle = EditStyle.None;
			decisionTableGrid.FixedColumns = 1;
			decisionTableGrid.FixedRows = 1;
			decisionTableGrid.Location = new Point(0, 25);
			decisionTableGrid.Name = "decisionTableGrid";
			decisionTableGrid.OffsetOnlyTreeColumn = false;
			decisionTableGrid.ShowColumnLines = true;
			decisionTableGrid.ShowRowLines = true;
			decisionTableGrid.Size = new Size(967, 544);
			decisionTableGrid.TabIndex = 2;
			decisionTableGrid.VerticalTextInColumns = false;
			decisionTableGrid.BeforeEditing += DecisionTableGrid_BeforeEditing;
			decisionTableGrid.CellEdited += DecisionTableGrid_CellEdited;
			decisionTableGrid.ColumnMoved += DecisionTableGrid_ColumnMoved;
			decisionTableGrid.BeforeColumnMoved += DecisionTableGrid_BeforeColumnMoved;
			decisionTableGrid.RowMoved += DecisionTableGrid_RowMoved;
			decisionTableGrid.BeforeRowMoved += DecisionTableGrid_BeforeRowMoved;
			decisionTableGrid.EditorShowing += DecisionTableGrid_EditorShowing;
			// 
			// DecisionTableEditorControl
			// 
			AutoScaleMode = AutoScaleMode.None;
			Controls.Add(decisionTableGrid);
			Name = "DecisionTableEditorControl";
			Size = new Size(967, 569);
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
