namespace ElleRen.Sidebars.Simulation;

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GarreTix.Common.Commands;
using GarreTix.Controls;
using GarreTix.Controls.BetterToolbars.Model;
using GarreTix.Controls.BetterToolbars.Toolbar;
using GarreTix.Controls.CommonDialogs;
using GarreTix.Controls.FastGrid;
using GarreTix.Localization;
using ElleRen.Core;
using ElleRen.Core.Commands.PropertiesCommands;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Projecting;
using ElleRen.Core.Simulation;
using ElleRen.Dialogs.Pickers;
using ElleRen.Dialogs.Properties;
using ElleRen.Resources.Properties;
using ElleRen.Sidebars.Base;
using ElleRen.Svg;

/// <summary>The simulation variables sidebar</summary>
public class SimulationVariablesSidebar : BaseSidebar, ILocalizable
{
	/// <summary>The main toolbar</summary>
	private BetterToolbar? mainToolbar;

	/// <summary>The add button</summary>
	private Item? addButton;

	/// <summary>The add fixed button</summary>
	private Item? addFixedButton;

	/// <summary>The add resource button</summary>
	private Item? addResourceButton;

	/// <summary>The delete button</summary>
	private Item? deleteButton;

	/// <summary>The add set button</summary>
	private Item? addSetButton;

	/// <summary>The delete set button</summary>
	private Item? deleteSetButton;

	/// <summary>The variables combo box</summary>
	private ComboBoxItem? variablesComboBox;

	/// <summary>The name column</summary>
	private GridColumn? nameColumn;

	/// <summary>The type column</summary>
	private GridColumn? typeColumn;

	/// <summary>The value column</summary>
	private GridColumn? valueColumn;

	/// <summary>The variables grid</summary>
	private FastGrid variablesGrid;

	/// <summary>Required designer variable.</summary>
	private System.ComponentModel.IContainer? components = null;

	/// <summary>Initializes a new instance of the <see cref="SimulationVariablesSidebar" /> class</summary>
	public SimulationVariablesSidebar()
	{
		// Localization runs before the toolbar and grid are built, so the toolbar gets its own
		// localizer when it is created instead of relying on this pass.
		this.InitializeComponent();
		this.ApplyLocalization();
		this.InitializeToolbar();
		this.InitializeGrid();
		// Loading the sets last depends on the toolbar existing, because it fills the combo box
		// created there and selects the first set.
		this.InitializeVariableSets();
	}

	/// <summary>Initializes the variable sets</summary>
	private void InitializeVariableSets()
	{
		var sets = SimulationVariableSets.Default;
		// The list is rebuilt from scratch after every save or delete so the combo box always
		// mirrors the stored sets, with no stale entries left behind.
		this.variablesComboBox!.ComboBoxItems.Clear();
		foreach (var set in sets)
		{
			this.variablesComboBox.ComboBoxItems.Add(set);
		}

		// Selecting index 0 assumes at least one stored set exists; an empty list makes this
		// assignment run against an empty combo box.
		this.variablesComboBox.SelectedIndex = 0;
	}

	/// <summary>Shows or hides the control.</summary>
	/// <param name="e">An <see cref="T:System.EventArgs"></see> that contains the event data.</param>
	protected override void OnVisibleChanged(EventArgs e)
	{
		base.OnVisibleChanged(e);
		// The handler is removed before it is added so that repeated visibility changes never
		// subscribe it twice and never rebind the grid more than once per selection change.
		if (this.Project?.ApplicationProcessor?.ContextSelection != null)
		{
			this.Project.ApplicationProcessor.ContextSelection.SelectionChanged -= this.ContextSelection_SelectionChanged;
			this.Project.ApplicationProcessor.ContextSelection.SelectionChanged += this.ContextSelection_SelectionChanged;
		}
	}

	/// <summary>Raises the <see cref="E:System.Windows.Forms.Form.Load" /> event.</summary>
	/// <param name="e">A <see cref="T:System.EventArgs"></see> that contains the event data.</param>
	protected override void OnLoad(EventArgs e)
	{
		base.OnLoad(e);
	}

	/// <summary>Handles the SelectionChanged event of the ContextSelection control.</summary>
	/// <param name="sender">The source of the event.</param>
	/// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
	private void ContextSelection_SelectionChanged(object sender, EventArgs e)
	{
		this.BindData();
	}

	/// <summary>Binds the data</summary>
	private void BindData()
	{
		this.variablesGrid.BeginUpdate();

		// Only the non-fixed rows are cleared, which keeps the header row added in InitializeGrid.
		this.variablesGrid.ClearNonFixedRows();

		// The grid shows the variables of the single context element, while edits and deletes
		// below apply to every selected element.
		var element = this.Project?.ApplicationProcessor?.ContextSelection?.ModelElement;
		if (element != null)
		{
			var knownVariables = new HashSet<string>();
			// Only variable, fixed and reference values are listed; other tagged value types on
			// the element are left out of the grid.
			var variables = element.TaggedValues.Where(x => x.Type is TaggedValueType.Variable or TaggedValueType.Fixed || x.Type == TaggedValueType.Reference);
			foreach (var value in variables)
			{
				if (value.Type == TaggedValueType.Reference)
				{
					// Reference values are wrapped in GridTaggedValue so that BeforeEditing can
					// recognise the cell and give it a button editor.
					var row = this.variablesGrid.AddRow(null, value.Name, this.GetVariableType(value), new GridTaggedValue(value.Reference));
					// The row tag holds the element's own tagged value, and later handlers read
					// the name and type from it.
					row.Tag = value;
				}
				else
				{
					var row = this.variablesGrid.AddRow(null, value.Name, this.GetVariableType(value), value.Value);
					row.Tag = value;
				}

				knownVariables.Add(value.Name);
			}

			// The selected set supplies defaults: its variables appear only where the element has
			// no variable of the same name, so element values always take precedence.
			var set = this.variablesComboBox?.SelectedItem as SimulationVariableSet;
			if (set is not null)
			{
				foreach (var variable in set.Variables)
				{
					if (!knownVariables.Contains(variable.Name))
					{
						if (variable.Type == TaggedValueType.Reference)
						{
							var row = this.variablesGrid.AddRow(null, variable.Name, this.GetVariableType(variable), new GridTaggedValue(variable.Reference));
							// Set rows are tagged with a copy, so editing a row never changes the
							// stored set itself.
							row.Tag = new TaggedValue(variable);
						}
						else
						{
							var row = this.variablesGrid.AddRow(null, variable.Name, this.GetVariableType(variable), variable.Value);
							row.Tag = new TaggedValue(variable);
						}
					}
				}
			}
		}

		this.variablesGrid.AutoSizeColumns();
		this.variablesGrid.EndUpdate();
	}

	/// <summary>Gets the type of the variable</summary>
	/// <param name="taggedValue">The tagged value</param>
	/// <returns>A string representing the variable type</returns>
	private string GetVariableType(TaggedValue taggedValue)
	{
		return taggedValue.Type switch
		{
			TaggedValueType.Fixed => "Fixed",
			TaggedValueType.Reference => "Reference",
			_ => "Variable"
		};
	}

	/// <summary>Initializes the toolbar</summary>
	private void InitializeToolbar()
	{
		this.mainToolbar = new BetterToolbar();
		this.mainToolbar.Renderer = ApplicationDefaults.DefaultBetterToolbarRenderer;
		this.mainToolbar.Localizer = Localizer.Instance.GetControlLocalizer(this);

		this.mainToolbar.AutoHeight = true;
		this.mainToolbar.Dock = DockStyle.Top;
		this.Controls.Add(this.mainToolbar);

		this.addButton = this.mainToolbar.AddButton("Add", SvgIcon.FromBytes(Resources.Add1), this.AddButton_Click);
		this.addFixedButton = this.mainToolbar.AddButton("AddFixed", SvgIcon.FromBytes(Resources.Add1), this.AddFixedButton_Click);
		this.addResourceButton = this.mainToolbar.AddButton("AddResource", SvgIcon.FromBytes(Resources.AddResource1), this.AddResourceButton_Click);
		this.deleteButton = this.mainToolbar.AddButton("Delete", SvgIcon.FromBytes(Resources.Delete1), this.DeleteButton_Click);

		this.mainToolbar.AddSeparator();
		this.mainToolbar.AddLabel("Variables");
		this.variablesComboBox = this.mainToolbar.AddComboBox(
			GarreTix.Controls.BetterToolbars.Model.ComboBoxStyle.DropDownList,
			this.VariablesComboBox_SelectedIndexChanged,
			null,
			120);

		this.addSetButton = this.mainToolbar.AddButton("AddSet", SvgIcon.FromBytes(Resources.Add1), this.AddSetButton_Click);
		this.deleteSetButton = this.mainToolbar.AddButton("DeleteSet", SvgIcon.FromBytes(Resources.Delete1), this.DeleteSetButton_Click);
	}

	/// <summary>Handles the Click event of the DeleteSetButton control.</summary>
	/// <param name="sender">The source of the event.</param>
	/// <param name="e">The <see cref="ItemEventArgs" /> instance containing the event data.</param>
	private void DeleteSetButton_Click(object sender, ItemEventArgs e)
	{
		var activeSet = this.variablesComboBox!.SelectedItem as SimulationVariableSet;
		if (activeSet is null)
		{
			return;
		}

		DialogResult result = Localizer.Instance.ShowLocalizedMessageBox(
			"DeleteVariableSet",
			activeSet.Name,
			MessageBoxButtons.YesNo,
			MessageBoxIcon.Information);

		if (result == DialogResult.Yes)
		{
			// The set is removed from the shared default collection and saved at once, after which
			// the combo box is rebuilt and falls back to the first set.
			var defaultSets = SimulationVariableSets.Default;
			defaultSets.Remove(activeSet);
			SimulationVariableSets.Save();
			this.InitializeVariableSets();
		}
	}

	/// <summary>Handles the Click event of the AddSetButton control.</summary>
	/// <param name="sender">The source of the event.</param>
	/// <param name="e">The <see cref="ItemEventArgs" /> instance containing the event data.</param>
	private void AddSetButton_Click(object sender, ItemEventArgs e)
	{
		var name = InputForm.ShowLocalizedInputBox(this, "AddVariableSet", "SetName");
		// A cancelled or empty input creates no set.
		if (!string.IsNullOrEmpty(name))
		{
			var set = new SimulationVariableSet();
			set.Name = name;
			// Every data row below the header is copied, including defaults shown from the current
			// set, so a new set captures what the grid displays rather than only the element's own
			// values.
			for (int i = this.variablesGrid.FirstRow; i < this.variablesGrid.Data.RowCount; i++)
			{
				var tag = this.variablesGrid.Data.Rows[i].Tag;
				if (tag is TaggedValue value)
				{
					// Each value is copied so the set does not share objects with the element or
					// with the grid rows.
					set.Variables.Add(new TaggedValue(value));
				}
			}

			var sets = SimulationVariableSets.Default;
			sets.Add(set);
			SimulationVariableSets.Save();
			this.InitializeVariableSets();
		}
	}

	/// <summary>Handles the SelectedIndexChanged event of the VariablesComboBox control.</summary>
	/// <param name="sender">The source of the event.</param>
	/// <param name="e">The <see cref="ItemEventArgs" /> instance containing the event data.</param>
	private void VariablesComboBox_SelectedIndexChanged(object sender, ItemEventArgs e)
	{
		this.BindData();
	}

	/// <summary>Handles the Click event of the DeleteButton control.</summary>
	/// <param name="sender">The source of the event.</param>
	/// <param name="e">The <see cref="ItemEventArgs" /> instance containing the event data.</param>
	private void DeleteButton_Click(object sender, ItemEventArgs e)
	{
		var tag = this.variablesGrid.CurrentRow.Tag;
		if (tag is TaggedValue taggedValue)
		{
			var commands = new List<Command>();
			// The delete is applied by name to every selected element, and elements without that
			// name are skipped; all removals form one combined command so a single undo restores
			// them together.
			foreach (var elem in this.Project!.ApplicationProcessor.ContextSelection.ModelElements)
			{
				var value = elem.TaggedValues.FirstOrDefault(x => x.Name == taggedValue.Name);
				if (value != null)
				{
					RemoveTaggedValueCommand command = new RemoveTaggedValueCommand(elem, value);
					commands.Add(command);
				}
			}

			this.Project.Execute(new CombinedCommand("RemoveSimulationVariables", commands));
		}

		// The row is removed even when it has no tagged value tag, and even when no element held
		// the variable.
		this.variablesGrid.RemoveSelectedRows();
	}

	/// <summary>Handles the Click event of the AddButton control.</summary>
	/// <param name="sender">The source of the event.</param>
	/// <param name="e">The <see cref="ItemEventArgs" /> instance containing the event data.</param>
	private void AddButton_Click(object sender, ItemEventArgs e)
	{
		var row = this.variablesGrid.AddNewRow();
		// A new plain variable starts with an empty name and the value "0"; nothing is written to
		// the model until a cell edit fires.
		row.Tag = new TaggedValue(string.Empty, "0")
		{
			Type = TaggedValueType.Variable
		};
	}

	/// <summary>Handles the Click event of the AddFixedButton control.</summary>
	/// <param name="sender">The source of the event.</param>
	/// <param name="e">The <see cref="ItemEventArgs" /> instance containing the event data.</param>
	private void AddFixedButton_Click(object sender, ItemEventArgs e)
	{
		var row = this.variablesGrid.AddNewRow();
		row.Tag = new TaggedValue(string.Empty, "0")
		{
			Type = TaggedValueType.Fixed
		};
	}

	/// <summary>Handles the Click event of the AddResourceButton control.</summary>
	/// <param name="sender">The source of the event.</param>
	/// <param name="e">The <see cref="ItemEventArgs" /> instance containing the event data.</param>
	private void AddResourceButton_Click(object sender, ItemEventArgs e)
	{
		// The name is made unique among the names shown in the grid, so adding several references
		// yields Resource, Resource1, Resource2 and so on.
		var name = this.GetUniqueName("Resource");
		var row = this.variablesGrid.AddRowAndEdit(new object[] { null, name, null });
		var tag = new TaggedValue(name, TaggedValueType.Reference, null);
		row.Tag = tag;

		// The picker opens immediately, and only a confirmed choice writes the reference to the
		// selected elements.
		this.SetReference(tag, row.Index);
	}

	/// <summary>Gets the name of the unique</summary>
	/// <param name="nameBase">The name base</param>
	/// <returns>A string representing the unique name</returns>
	private string GetUniqueName(string nameBase)
	{
		HashSet<string> names = new HashSet<string>();
		// The loop starts at FixedColumns, which is 1, and so skips the header row because there
		// is exactly one fixed row and one fixed column.
		for (int i = this.variablesGrid.Data.FixedColumns; i < this.variablesGrid.Data.Rows.Count; i++)
		{
			names.Add(this.variablesGrid.Data.GetCell(this.nameColumn!.Name, i).GetValueString());
		}

		int num = 1;
		string name = nameBase;
		// The suffix counts up from 1 until it finds a free name; for example, if "Resource" and
		// "Resource1" are taken, the result is "Resource2".
		while (names.Contains(name))
		{
			name = nameBase + num;
			num++;
		}

		return name;
	}

	/// <summary>Initializes the grid</summary>
	private void InitializeGrid()
	{
		this.variablesGrid.AllowEditing = true;
		// Exactly one fixed row serves as the header, which the AddRow(false) call below creates
		// before the columns are added.
		this.variablesGrid.FixedRows = 1;

		this.variablesGrid.Clear();
		this.variablesGrid.AddRow(false);
		// The narrow first column has no title and fills the single fixed column.
		this.variablesGrid.AddColumn(string.Empty, string.Empty, 20);
		this.nameColumn = this.variablesGrid.AddEditableColumn("Name", "NameColumn", 200);
		this.typeColumn = this.variablesGrid.AddColumn("Type", "TypeColumn", 200);
		this.valueColumn = this.variablesGrid.AddEditableColumn("Value", "ValueColumn", 200);
	}

	/// <summary>Applies the localization</summary>
	/// <returns>A <see cref="SpecializedLocalizer"/> representing the specialized localizer</returns>
	public SpecializedLocalizer? ApplyLocalization()
	{
		if (Localizer.Instance is not null)
		{
			var localizer = Localizer.Instance.GetControlLocalizer(this);
			localizer.AutoLocalizeControl(this);
			this.variablesGrid.Localizer = localizer;
			return localizer;
		}

		return null;
	}

	/// <summary>Gets the name of the localized form</summary>
	public string LocalizedFormName => "SimulationVariablesSidebar";

	/// <summary>Handles the CellEdited event of the VariablesGrid control.</summary>
	/// <param name="sender">The source of the event.</param>
	/// <param name="e">The <see cref="CellEditedEventArgs" /> instance containing the event data.</param>
	private void VariablesGrid_CellEdited(object sender, CellEditedEventArgs e)
	{
		// Name and value are read from the current row while the type comes from the tag of the
		// edited row; with no tagged value tag the type falls back to Variable.
		var name = this.variablesGrid.Data.GetCell(this.nameColumn!, this.variablesGrid.CurrentRowIndex).GetValueString();
		var value = this.variablesGrid.Data.GetCell(this.valueColumn!, this.variablesGrid.CurrentRowIndex).Value;
		var typeValue = (this.variablesGrid.Data.Rows[e.RowIndex].Tag as TaggedValue)?.Type ?? TaggedValueType.Variable;
		var commands = new List<Command>();
		// Each edit becomes one SetTaggedValueCommand for every selected element, all combined
		// into a single undoable step.
		foreach (var elem in this.Project!.ApplicationProcessor.ContextSelection.ModelElements)
		{
			SetTaggedValueCommand command = new SetTaggedValueCommand(elem, name, value, typeValue);
			commands.Add(command);
		}

		this.Project.Execute(new CombinedCommand("SetSimulationVariable", commands));
	}

	/// <summary>Handles the BeforeEditing event of the VariablesGrid control.</summary>
	/// <param name="sender">The source of the event.</param>
	/// <param name="e">The <see cref="CellEventArgs" /> instance containing the event data.</param>
	private void VariablesGrid_BeforeEditing(object sender, CellEventArgs e)
	{
		// Any cell holding a reference gets a button editor whatever its column, so references are
		// changed only through the picker.
		if (e.Cell.Value is GridTaggedValue)
		{
			e.Editor = ValueEditorType.LabelWithButton;
		}
		else if (this.valueColumn!.Index == e.ColumnIndex)
		{
			var taggedValue = this.variablesGrid.Data.Rows[e.RowIndex].Tag as TaggedValue;
			if (taggedValue is not null)
			{
				e.Editor = this.GetEditorType(taggedValue.Type);
			}
		}
	}

	/// <summary>Handles the ButtonClicked event of the VariablesGrid control.</summary>
	/// <param name="sender">The source of the event.</param>
	/// <param name="e">The <see cref="GridButtonEventArgs" /> instance containing the event data.</param>
	private void VariablesGrid_ButtonClicked(object sender, GridButtonEventArgs e)
	{
		if (e.ColumnIndex == this.valueColumn!.Index)
		{
			var taggedValue = this.variablesGrid.Data.Rows[e.RowIndex].Tag as TaggedValue;
			if (taggedValue is not null)
			{
				// Only element and reference values open the picker; the button of any other type
				// does nothing.
				if (taggedValue.Type == TaggedValueType.Element || taggedValue.Type == TaggedValueType.Reference)
				{
					this.SetReference(taggedValue, e.RowIndex);
				}
			}
		}
	}

	/// <summary>Sets the reference</summary>
	/// <param name="taggedValue">The tagged value</param>
	/// <param name="rowIndex">The row index</param>
	private void SetReference(TaggedValue taggedValue, int rowIndex)
	{
		using (var form = new ProjectItemPickerForm(this.Project!))
		{
			// A cancelled dialog changes nothing; confirming without a selection clears the
			// reference to null in the tag, in the grid and on every selected element.
			if (form.ShowDialog(this) == DialogResult.OK)
			{
				if (form.SelectedItem == null)
				{
					taggedValue.Value = null;
					this.variablesGrid.Data.SetCell(this.valueColumn!, rowIndex, new GridTaggedValue(null));
				}
				else
				{
					// The row tag and the cell are updated directly, so the grid shows the choice
					// before the command runs.
					taggedValue.Value = form.SelectedItem;
					this.variablesGrid.Data.SetCell(this.valueColumn!, rowIndex, new GridTaggedValue(form.SelectedItem));
				}

				var value = form.SelectedItem;

				var commands = new List<Command>();
				foreach (var elem in this.Project!.ApplicationProcessor.ContextSelection.ModelElements)
				{
					SetTaggedValueCommand command = new SetTaggedValueCommand(elem, taggedValue.Name, value, TaggedValueType.Reference);
					commands.Add(command);
				}

				this.Project.Execute(new CombinedCommand("SetSimulationVariable", commands));
			}
		}
	}

	/// <summary>Gets the editor type</summary>
	/// <param name="type">The type</param>
	/// <returns>A <see cref="ValueEditorType"/> representing the editor type</returns>
	private ValueEditorType GetEditorType(TaggedValueType type)
	{
		var result = type switch
		{
			TaggedValueType.Variable => ValueEditorType.TextBox,
			TaggedValueType.Fixed => ValueEditorType.TextBox,
			TaggedValueType.Reference => ValueEditorType.LabelWithButton,
			_ => ValueEditorType.TextBox
		};
		return result;
	}

	/// <summary>Releases the unmanaged resources used by the control and optionally releases the managed resources.</summary>
	/// <param name="disposing">True to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
	protected override void Dispose(bool disposing)
	{
		if (disposing && (this.components != null))
		{
			this.components.Dispose();

			// The selection handler is detached only when the components container exists, because
			// both steps sit under the same condition.
			if (this.Project?.ApplicationProcessor?.ContextSelection != null)
			{
				this.Project.ApplicationProcessor.ContextSelection.SelectionChanged -= this.ContextSelection_SelectionChanged;
			}
		}

		base.Dispose(disposing);
	}

	/// <summary>This method is required for Windows Forms designer support. Do not change the contents of this method with the code editor.</summary>
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Benennungsstile", Justification = "<Ausstehend>")]
	private void InitializeComponent()
	{
		this.variablesGrid = new FastGrid();
		this.SuspendLayout();
		//
		// variablesGrid
		//
		this.variablesGrid.AllowAddNewRow = false;
		this.variablesGrid.AllowColumnDrag = false;
		this.variablesGrid.AllowDeleteRow = false;
		this.variablesGrid.AllowEditing = true;
		this.variablesGrid.AllowMultiSelect = false;
		this.variablesGrid.AllowPasteRows = true;
		this.variablesGrid.AllowRowDrag = false;
		this.variablesGrid.AllowRowResizing = false;
		this.variablesGrid.AllowSort = true;
		this.variablesGrid.ArrowColor = SystemColors.WindowText;
		this.variablesGrid.AutoScrollAreaSize = 20;
		this.variablesGrid.BackColor = SystemColors.Window;
		this.variablesGrid.BorderColor = SystemColors.ControlDark;
		this.variablesGrid.CheckOnlyOnExactClick = false;
		this.variablesGrid.ColumnAutoSize = false;
		this.variablesGrid.ColumnLineColor = SystemColors.WindowText;
		this.variablesGrid.DefaultRowHeight = 25;
		this.variablesGrid.Dock = DockStyle.Fill;
		this.variablesGrid.EditStyle = EditStyle.ExclusiveMouseClick;
		this.variablesGrid.EvenRowColor = Color.FromArgb(10, 0, 0, 0);
		this.variablesGrid.ExtendLastColumn = false;
		this.variablesGrid.FixedBackColor1 = SystemColors.ButtonFace;
		this.variablesGrid.FixedBackColor2 = SystemColors.ButtonFace;
		this.variablesGrid.FixedCellEditStyle = (EditStyle)(-1);
		this.variablesGrid.FixedColumnLineColor = SystemColors.WindowText;
		this.variablesGrid.FixedColumns = 1;
		this.variablesGrid.FixedForeColor = SystemColors.ControlText;
		this.variablesGrid.FixedRows = 1;
		this.variablesGrid.ForeColor = SystemColors.WindowText;
		this.variablesGrid.IconColor = SystemColors.WindowText;
		this.variablesGrid.Location = new Point(0, 0);
		this.variablesGrid.Name = "variablesGrid";
		this.variablesGrid.NodeButtonBackgroundColor = Color.White;
		this.variablesGrid.NodeButtonBorderColor = Color.Gray;
		this.variablesGrid.OffsetOnlyTreeColumn = false;
		this.variablesGrid.SelectedArrowColor = Color.Black;
		this.variablesGrid.ShowColumnLines = true;
		this.variablesGrid.ShowRowLines = true;
		this.variablesGrid.Size = new Size(357, 280);
		this.variablesGrid.SymbolColor = Color.Black;
		this.variablesGrid.TabIndex = 0;
		this.variablesGrid.VerticalTextInColumns = false;
		this.variablesGrid.CellEdited += this.VariablesGrid_CellEdited;
		this.variablesGrid.BeforeEditing += this.VariablesGrid_BeforeEditing;
		this.variablesGrid.ButtonClicked += this.VariablesGrid_ButtonClicked;
		//
		// SimulationVariablesSidebar
		//
		this.AutoScaleDimensions = new SizeF(7F, 15F);
		this.AutoScaleMode = AutoScaleMode.None;
		this.Controls.Add(this.variablesGrid);
		this.Name = "SimulationVariablesSidebar";
		this.Size = new Size(357, 280);
		this.ResumeLayout(false);
	}
}
