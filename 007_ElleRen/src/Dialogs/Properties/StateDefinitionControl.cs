/*
 * Edits the actions of a UML state. The entry, do and exit actions go in three text boxes, and
 * every other named action goes in a grid. LoadElement sorts the state's actions into those places
 * by name. GetSaveCommand collects them back into one list, in the order entry, do, exit, then the
 * grid rows, and wraps a SetStateActionsCommand in a combined command. Each action holds either
 * free text or a behavior picked from the project. A picked behavior is kept in the text box's Tag
 * or in the browse column's cell, and editing the text drops it, so the typed text is saved
 * instead.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using GarreTix.Controls.ThemedControls;
using ElleRen.Core.Commands;
using ElleRen.Core.Commands.PropertiesCommands;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.Projecting;
using ElleRen.ProjectTreeCreation;

using GarreTix.Localization;

namespace ElleRen.Dialogs.Properties
{
	public class StateDefinitionControl : PropertiesEditorPage, ILocalizable
	{
		private GarreTix.Controls.FastGrid.GridColumn nameColumn;
		private GarreTix.Controls.FastGrid.GridColumn behaviorColumn;
		private GarreTix.Controls.FastGrid.GridColumn behaviorBrowseColumn;
		private GarreTix.Controls.FastGrid.GridColumn actionColumn;

		private System.Windows.Forms.GroupBox standardActionsGroupBox;
		private ThemedTextBox doTextBox;
		private Label doLabel;
		private ThemedTextBox exitTextBox;
		private Label exitLabel;
		private ThemedTextBox entryTextBox;
		private Label entryLabel;
		private GroupBox customActionsGroupBox;
		private Button removeButton;
		private Button addButton;
		private GarreTix.Controls.FastGrid.FastGrid actionsGrid;
		private Button browseDoButton;
		private Button browseExitButton;
		private Button browseEntryButton;

		private System.ComponentModel.IContainer components = null;


		public StateDefinitionControl(IPropertiesDialog form, Project project)
		  : base(form, project)
		{
			InitializeComponent();
			InitializeGrid();
			this.ApplyLocalization();
		}

		private void InitializeGrid()
		{
			// Column 0 is the fixed 20-pixel leading column, which gets an empty string in each
			// AddRow call. The columns added below must keep their order, because AddRow fills
			// cells by position: name, behavior text, behavior reference, source action.
			this.actionsGrid.Data.FixedColumns = 1;
			this.actionsGrid.Data.Columns[0].BasicWidth = 20;

			this.nameColumn = new GarreTix.Controls.FastGrid.GridColumn(this.actionsGrid.Data, "Name", "");
			this.nameColumn.IsEditable = true;
			this.nameColumn.EditorType = GarreTix.Controls.FastGrid.ValueEditorType.TextBox;
			this.actionsGrid.Data.AddColumn(this.nameColumn);

			this.behaviorColumn = new GarreTix.Controls.FastGrid.GridColumn(this.actionsGrid.Data, "Value", "");
			this.behaviorColumn.IsEditable = true;
			this.behaviorColumn.EditorType = GarreTix.Controls.FastGrid.ValueEditorType.TextBox;
			this.actionsGrid.Data.AddColumn(this.behaviorColumn);

			// The button column does two jobs: it shows the browse button and its cell value holds
			// the picked IUmlBehavior. A null value marks the row as a plain text action.
			this.behaviorBrowseColumn = new GarreTix.Controls.FastGrid.GridColumn(this.actionsGrid.Data, "", "", 20);
			this.behaviorBrowseColumn.IsEditable = false;
			this.behaviorBrowseColumn.EditorType = GarreTix.Controls.FastGrid.ValueEditorType.Button;
			this.actionsGrid.Data.AddColumn(this.behaviorBrowseColumn);

			// This hidden column carries the UmlStateAction each row was loaded from.
			this.actionColumn = new GarreTix.Controls.FastGrid.GridColumn(this.actionsGrid.Data, "Action", "");
			this.actionColumn.IsEditable = false;
			this.actionColumn.Visible = false;
			this.actionsGrid.Data.AddColumn(this.actionColumn);
		}

		protected override bool LoadElement(IConcreteDiagramElement item)
		{
			// State actions live on the model element, so the diagram element defers to it.
			return LoadElement(item.ModelElement);
		}

		protected override bool LoadElement(IModelElement item)
		{
			// The cast throws if the page is given anything other than a UmlState.
			UmlState state = (UmlState)item;

			foreach (var action in state.Actions)
			{
				// Names are matched exactly, so "Entry" lands in the grid rather than the entry
				// box. If two actions share a standard name, the last one fills the box, and only
				// that one is saved back.
				switch (action.Name)
				{
					case "do":
						SetActionToTextBox(this.doTextBox, action); break;
					case "entry":
						SetActionToTextBox(this.entryTextBox, action); break;
					case "exit":
						SetActionToTextBox(this.exitTextBox, action); break;
					default:
						// A referenced behavior shows its ToString text in the grid, and the
						// reference itself goes into the browse column.
						if (action.BehaviorReference != null)
							this.actionsGrid.AddRow("", action.Name, action.BehaviorReference.ToString(), action.BehaviorReference, action);
						else
							this.actionsGrid.AddRow("", action.Name, action.Behavior, null, action);
						break;
				}
			}

			return true;
		}

		private void SetActionToTextBox(ThemedTextBox textBox, UmlStateAction action)
		{
			// Assigning Text fires the TextChanged handler, which clears Tag. That is why Tag is
			// set only after Text, so a loaded reference survives.
			if (action.BehaviorReference == null)
				textBox.Text = action.Behavior;
			else
			{
				textBox.Text = action.BehaviorReference.ToString();
				textBox.Tag = action.BehaviorReference;
			}
		}

		public override GarreTix.Common.Commands.Command GetSaveCommand(ref IConcreteDiagramElement item)
		{
			// Saving happens only through the model-element overload, so this level produces no
			// command.
			return null;
		}

		public override GarreTix.Common.Commands.Command GetSaveCommand(ref IModelElement item)
		{
			List<GarreTix.Common.Commands.Command> commands = new List<GarreTix.Common.Commands.Command>();

			UmlState state = (UmlState)item;
			List<UmlStateAction> actions = new List<UmlStateAction>();

			// Blank or whitespace-only boxes add no action, so clearing a box removes that
			// standard action from the state on save.
			if (entryTextBox.Text.Trim() != "")
				actions.Add(GetStateAction("entry", entryTextBox));

			if (doTextBox.Text.Trim() != "")
				actions.Add(GetStateAction("do", doTextBox));

			if (exitTextBox.Text.Trim() != "")
				actions.Add(GetStateAction("exit", exitTextBox));

			// Starts at 1, which skips the single fixed row the designer sets up (FixedRows = 1).
			for (int i = 1; i < this.actionsGrid.Data.Rows.Count; i++)
			{
				actions.Add(CreateStateActionFromGrid(i));
			}

			// The state's whole action list is replaced in one command, so any action not
			// collected above is dropped.
			commands.Add(new SetStateActionsCommand(state, actions));

			return new GarreTix.Common.Commands.CombinedCommand("SetStateProperties", commands);
		}

		public UmlStateAction CreateStateActionFromGrid(int rowIndex)
		{
			// A null reference cell means the row is built from the typed behavior text; otherwise
			// the stored IUmlBehavior is used. Both cells are cast directly, so a cell holding
			// another type would throw here.
			if (this.actionsGrid.Data.GetCell(this.behaviorBrowseColumn, rowIndex).Value == null)
				//returns a normal action
				return new UmlStateAction(
					(string)this.actionsGrid.Data.GetCell(this.nameColumn, rowIndex).Value,
					(string)this.actionsGrid.Data.GetCell(this.behaviorColumn, rowIndex).Value);
			else
				return new UmlStateAction(
					(string)this.actionsGrid.Data.GetCell(this.nameColumn, rowIndex).Value,
					(ElleRen.Core.DiagramItems.Uml.Interfaces.IUmlBehavior)this.actionsGrid.Data.GetCell(this.behaviorBrowseColumn, rowIndex).Value);
		}

		private UmlStateAction GetStateAction(string actionName, ThemedTextBox textBox)
		{
			// Tag holds a behavior only while it still matches the text (typing clears it), so a
			// null result here means the text is saved as plain text.
			var behaviorBrowseValue = textBox.Tag as ElleRen.Core.DiagramItems.Uml.Interfaces.IUmlBehavior;
			if (behaviorBrowseValue != null)
				return new UmlStateAction(actionName, behaviorBrowseValue);
			else
				return new UmlStateAction(actionName, textBox.Text);
		}

		private void AddButton_Click(object sender, System.EventArgs e)
		{
			this.actionsGrid.AddNewRow();
		}

		private void RemoveButton_Click(object sender, System.EventArgs e)
		{
			this.actionsGrid.RemoveSelectedRows();
		}

		#region ILocalizable Members

		public SpecializedLocalizer ApplyLocalization()
		{
			// Strings are looked up under the page name "StateDefinition" and the section
			// "Control".
			SpecializedLocalizer localizer = GarreTix.Localization.Localizer.Instance.GetSpecializedLocalizer(this.LocalizedFormName, "Control");

			localizer.Localize("StandardActions", this.standardActionsGroupBox);
			localizer.Localize("Entry", this.entryLabel);
			localizer.Localize("Do", this.doLabel);
			localizer.Localize("Exit", this.exitLabel);
			localizer.Localize("CustomActions", this.customActionsGroupBox);
			localizer.Localize("Add", this.addButton);
			localizer.Localize("Remove", this.removeButton);
			// Grid columns are not controls, so their headers are fetched as strings rather than
			// passed to Localize.
			this.nameColumn.Header = localizer.Get("ActionName", true);
			this.behaviorColumn.Header = localizer.Get("Behavior", true);

			return localizer;
		}

		public string LocalizedFormName
		{
			get { return "StateDefinition"; }
		}

		#endregion

		private void StateInvariantTextBox_TextChanged(object sender, System.EventArgs e)
		{
			FieldValueChanged();
		}

		private void EntryText_TextChanged(object sender, System.EventArgs e)
		{
			// Typing replaces any picked behavior, so the stale reference is dropped and the text
			// is saved as plain text.
			this.entryTextBox.Tag = null;
			FieldValueChanged();
		}

		private void ExitTextBox_TextChanged(object sender, System.EventArgs e)
		{
			this.exitTextBox.Tag = null;
			FieldValueChanged();
		}

		private void DoTextBox_TextChanged(object sender, System.EventArgs e)
		{
			this.doTextBox.Tag = null;
			FieldValueChanged();
		}

		private void ActionsGrid_CellEndEdit(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
		{
			FieldValueChanged();
		}

		private void ActionsGrid_RowsAdded(object sender, System.Windows.Forms.DataGridViewRowsAddedEventArgs e)
		{
			FieldValueChanged();
		}

		private void ActionsGrid_ButtonClicked(object sender, GarreTix.Controls.FastGrid.GridButtonEventArgs e)
		{
			using (ElleRen.Dialogs.Pickers.ElementPickerForm dialog = new ElleRen.Dialogs.Pickers.ElementPickerForm(this.Project, false))
			{
				// Restricts the picker to items that are IUmlBehavior, which keeps the cast in
				// CreateStateActionFromGrid valid.
				dialog.Filter = delegate(IIdentifiableProjectItem x) { return x is ElleRen.Core.DiagramItems.Uml.Interfaces.IUmlBehavior; };

				if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
				{
					//Replace the text and the reference in the grid
					GarreTix.Controls.FastGrid.GridRow row = this.actionsGrid.CurrentRow;
					// Both the display text and the reference are written, so the save path takes
					// the reference branch for this row.
					row.SetCell(this.behaviorColumn, dialog.SelectedModelElement.ToString());
					row.SetCell(this.behaviorBrowseColumn, dialog.SelectedModelElement);
				}
			}
		}

		private void BrowseEntryButton_Click(object sender, System.EventArgs e)
		{
			PickBehaviorForAction(this.entryTextBox);
		}

		private void PickBehaviorForAction(ThemedTextBox textBox)
		{
			using (ElleRen.Dialogs.Pickers.ElementPickerForm dialog = new ElleRen.Dialogs.Pickers.ElementPickerForm(this.Project, false))
			{
				// Same behavior-only filter as the grid picker.
				dialog.Filter = delegate(IIdentifiableProjectItem x) { return x is ElleRen.Core.DiagramItems.Uml.Interfaces.IUmlBehavior; };

				if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
				{
					//Replace the text and the reference in the text box
					textBox.Text = dialog.SelectedModelElement.ToString();
					// Must come after the Text assignment, because that assignment's TextChanged
					// handler clears Tag.
					textBox.Tag = dialog.SelectedModelElement;
				}
			}
		}

		private void BrowseExitButton_Click(object sender, System.EventArgs e)
		{
			PickBehaviorForAction(this.exitTextBox);
		}

		private void BrowseDoButton_Click(object sender, System.EventArgs e)
		{
			PickBehaviorForAction(this.doTextBox);
		}

		private void ActionsGrid_CellEdited(object sender, GarreTix.Controls.FastGrid.CellEditedEventArgs e)
		{
			//Have to make sure any stored references are removed
			if (e.ColumnIndex == this.behaviorColumn.Index)
			{
				// A hand-edited behavior cell no longer matches the picked reference, so the
				// reference is cleared and the row saves as text.
				this.actionsGrid.Data.SetCell(this.behaviorBrowseColumn, e.RowIndex, null);
			}
		}

		#region Component Designer generated code

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Only the designer container is disposed here; the grid and text boxes are child
			// controls and go through base.Dispose.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.standardActionsGroupBox = new System.Windows.Forms.GroupBox();
			this.browseDoButton = new System.Windows.Forms.Button();
			this.browseExitButton = new System.Windows.Forms.Button();
			this.browseEntryButton = new System.Windows.Forms.Button();
			this.doTextBox = new GarreTix.Controls.ThemedControls.ThemedTextBox();
			this.doLabel = new System.Windows.Forms.Label();
			this.exitTextBox = new GarreTix.Controls.ThemedControls.ThemedTextBox();
			this.exitLabel = new System.Windows.Forms.Label();
			this.entryTextBox = new GarreTix.Controls.ThemedControls.ThemedTextBox();
			this.entryLabel = new System.Windows.Forms.Label();
			this.customActionsGroupBox = new System.Windows.Forms.GroupBox();
			this.removeButton = new System.Windows.Forms.Button();
			this.addButton = new System.Windows.Forms.Button();
			this.actionsGrid = new GarreTix.Controls.FastGrid.FastGrid();
			this.standardActionsGroupBox.SuspendLayout();
			this.customActionsGroupBox.SuspendLayout();
			this.SuspendLayout();
			// 
			// standardActionsGroupBox
			// 
			this.standardActionsGroupBox.Anchor = global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Left | global::System.Windows.Forms.AnchorStyles.Right;
			this.standardActionsGroupBox.Controls.Add(this.browseDoButton);
			this.standardActionsGroupBox.Controls.Add(this.browseExitButton);
			this.standardActionsGroupBox.Controls.Add(this.browseEntryButton);
			this.standardActionsGroupBox.Controls.Add(this.doTextBox);
			this.standardActionsGroupBox.Controls.Add(this.doLabel);
			this.standardActionsGroupBox.Controls.Add(this.exitTextBox);
			this.standardActionsGroupBox.Controls.Add(this.exitLabel);
			this.standardActionsGroupBox.Controls.Add(this.entryTextBox);
			this.standardActionsGroupBox.Controls.Add(this.entryLabel);
			this.standardActionsGroupBox.Location = new System.Drawing.Point(3, 3);
			this.standardActionsGroupBox.Name = "standardActionsGroupBox";
			this.standardActionsGroupBox.Size = new System.Drawing.Size(416, 100);
			this.standardActionsGroupBox.TabIndex = 0;
			this.standardActionsGroupBox.TabStop = false;
			this.standardActionsGroupBox.Text = "Standard Actions";
			// 
			// browseDoButton
			// 
			this.browseDoButton.Anchor = global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Right;
			this.browseDoButton.Location = new System.Drawing.Point(381, 70);
			this.browseDoButton.Name = "browseDoButton";
			this.browseDoButton.Size = new System.Drawing.Size(28, 23);
			this.browseDoButton.TabIndex = 8;
			this.browseDoButton.Text = "...";
			this.browseDoButton.UseVisualStyleBackColor = true;
			this.browseDoButton.Click += new System.EventHandler(this.BrowseDoButton_Click);
			// 
			// browseExitButton
			// 
			this.browseExitButton.Anchor = global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Right;
			this.browseExitButton.Location = new System.Drawing.Point(381, 44);
			this.browseExitButton.Name = "browseExitButton";
			this.browseExitButton.Size = new System.Drawing.Size(28, 23);
			this.browseExitButton.TabIndex = 5;
			this.browseExitButton.Text = "...";
			this.browseExitButton.UseVisualStyleBackColor = true;
			this.browseExitButton.Click += new System.EventHandler(this.BrowseExitButton_Click);
			// 
			// browseEntryButton
			// 
			this.browseEntryButton.Anchor = global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Right;
			this.browseEntryButton.Location = new System.Drawing.Point(381, 18);
			this.browseEntryButton.Name = "browseEntryButton";
			this.browseEntryButton.Size = new System.Drawing.Size(28, 23);
			this.browseEntryButton.TabIndex = 2;
			this.browseEntryButton.Text = "...";
			this.browseEntryButton.UseVisualStyleBackColor = true;
			this.browseEntryButton.Click += new System.EventHandler(this.BrowseEntryButton_Click);
			// 
			// doTextBox
			// 
			this.doTextBox.Anchor = global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Left | global::System.Windows.Forms.AnchorStyles.Right;
			this.doTextBox.Location = new System.Drawing.Point(125, 71);
			this.doTextBox.Name = "doTextBox";
			this.doTextBox.Size = new System.Drawing.Size(250, 23);
			this.doTextBox.TabIndex = 7;
			this.doTextBox.TextChanged += new System.EventHandler(this.DoTextBox_TextChanged);
			// 
			// doLabel
			// 
			this.doLabel.AutoSize = true;
			this.doLabel.Location = new System.Drawing.Point(6, 74);
			this.doLabel.Name = "doLabel";
			this.doLabel.Size = new System.Drawing.Size(25, 15);
			this.doLabel.TabIndex = 6;
			this.doLabel.Text = "Do:";
			// 
			// exitTextBox
			// 
			this.exitTextBox.Anchor = global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Left | global::System.Windows.Forms.AnchorStyles.Right;
			this.exitTextBox.Location = new System.Drawing.Point(125, 45);
			this.exitTextBox.Name = "exitTextBox";
			this.exitTextBox.Size = new System.Drawing.Size(250, 23);
			this.exitTextBox.TabIndex = 4;
			this.exitTextBox.TextChanged += new System.EventHandler(this.ExitTextBox_TextChanged);
			// 
			// exitLabel
			// 
			this.exitLabel.AutoSize = true;
			this.exitLabel.Location = new System.Drawing.Point(6, 48);
			this.exitLabel.Name = "exitLabel";
			this.exitLabel.Size = new System.Drawing.Size(29, 15);
			this.exitLabel.TabIndex = 3;
			this.exitLabel.Text = "Exit:";
			// 
			// entryTextBox
			// 
			this.entryTextBox.Anchor = global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Left | global::System.Windows.Forms.AnchorStyles.Right;
			this.entryTextBox.Location = new System.Drawing.Point(125, 19);
			this.entryTextBox.Name = "entryTextBox";
			this.entryTextBox.Size = new System.Drawing.Size(250, 23);
			this.entryTextBox.TabIndex = 1;
			this.entryTextBox.TextChanged += new System.EventHandler(this.EntryText_TextChanged);
			// 
			// entryLabel
			// 
			this.entryLabel.AutoSize = true;
			this.entryLabel.Location = new System.Drawing.Point(6, 22);
			this.entryLabel.Name = "entryLabel";
			this.entryLabel.Size = new System.Drawing.Size(37, 15);
			this.entryLabel.TabIndex = 0;
			this.entryLabel.Text = "Entry:";
			// 
			// customActionsGroupBox
			// 
			this.customActionsGroupBox.Anchor = global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Bottom | global::System.Windows.Forms.AnchorStyles.Left | global::System.Windows.Forms.AnchorStyles.Right;
			this.customActionsGroupBox.Controls.Add(this.removeButton);
			this.customActionsGroupBox.Controls.Add(this.addButton);
			this.customActionsGroupBox.Controls.Add(this.actionsGrid);
			this.customActionsGroupBox.Location = new System.Drawing.Point(3, 109);
			this.customActionsGroupBox.Name = "customActionsGroupBox";
			this.customActionsGroupBox.Size = new System.Drawing.Size(416, 200);
			this.customActionsGroupBox.TabIndex = 1;
			this.customActionsGroupBox.TabStop = false;
			this.customActionsGroupBox.Text = "Custom Actions";
			// 
			// removeButton
			// 
			this.removeButton.Anchor = global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Right;
			this.removeButton.Location = new System.Drawing.Point(335, 48);
			this.removeButton.Name = "removeButton";
			this.removeButton.Size = new System.Drawing.Size(75, 23);
			this.removeButton.TabIndex = 2;
			this.removeButton.Text = "&Remove";
			this.removeButton.UseVisualStyleBackColor = true;
			this.removeButton.Click += new System.EventHandler(this.RemoveButton_Click);
			// 
			// addButton
			// 
			this.addButton.Anchor = global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Right;
			this.addButton.Location = new System.Drawing.Point(335, 19);
			this.addButton.Name = "addButton";
			this.addButton.Size = new System.Drawing.Size(75, 23);
			this.addButton.TabIndex = 1;
			this.addButton.Text = "&Add";
			this.addButton.UseVisualStyleBackColor = true;
			this.addButton.Click += new System.EventHandler(this.AddButton_Click);
			// 
			// actionsGrid
			// 
			this.actionsGrid.AllowAddNewRow = true;
			this.actionsGrid.AllowColumnDrag = false;
			this.actionsGrid.AllowDeleteRow = false;
			this.actionsGrid.AllowEditing = true;
			this.actionsGrid.AllowMultiSelect = false;
			this.actionsGrid.AllowPasteRows = true;
			this.actionsGrid.AllowRowDrag = true;
			this.actionsGrid.AllowRowResizing = false;
			this.actionsGrid.AllowSort = true;
			this.actionsGrid.Anchor = global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Bottom | global::System.Windows.Forms.AnchorStyles.Left | global::System.Windows.Forms.AnchorStyles.Right;
			this.actionsGrid.ArrowColor = global::System.Drawing.SystemColors.WindowText;
			this.actionsGrid.AutoScrollAreaSize = 20;
			this.actionsGrid.BackColor = global::System.Drawing.SystemColors.Window;
			this.actionsGrid.BorderColor = global::System.Drawing.SystemColors.ControlDark;
			this.actionsGrid.CheckOnlyOnExactClick = false;
			this.actionsGrid.ColumnAutoSize = false;
			this.actionsGrid.ColumnLineColor = global::System.Drawing.SystemColors.WindowText;
			this.actionsGrid.DefaultRowHeight = 25;
			this.actionsGrid.EditStyle = GarreTix.Controls.FastGrid.EditStyle.Single;
			this.actionsGrid.EvenRowColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(10)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.actionsGrid.ExtendLastColumn = false;
			this.actionsGrid.FixedBackColor1 = global::System.Drawing.SystemColors.ButtonFace;
			this.actionsGrid.FixedBackColor2 = global::System.Drawing.SystemColors.ButtonFace;
			this.actionsGrid.FixedCellEditStyle = ((GarreTix.Controls.FastGrid.EditStyle)(-1));
			this.actionsGrid.FixedColumnLineColor = global::System.Drawing.SystemColors.WindowText;
			this.actionsGrid.FixedColumns = 1;
			this.actionsGrid.FixedForeColor = global::System.Drawing.SystemColors.ControlText;
			this.actionsGrid.FixedRows = 1;
			this.actionsGrid.ForeColor = global::System.Drawing.SystemColors.WindowText;
			this.actionsGrid.IconColor = global::System.Drawing.SystemColors.WindowText;
			this.actionsGrid.Location = new System.Drawing.Point(6, 19);
			this.actionsGrid.Name = "actionsGrid";
			this.actionsGrid.NodeButtonBackgroundColor = global::System.Drawing.Color.White;
			this.actionsGrid.NodeButtonBorderColor = global::System.Drawing.Color.Gray;
			this.actionsGrid.OffsetOnlyTreeColumn = false;
			this.actionsGrid.SelectedArrowColor = global::System.Drawing.Color.Black;
			this.actionsGrid.ShowColumnLines = true;
			this.actionsGrid.ShowRowLines = true;
			this.actionsGrid.Size = new System.Drawing.Size(323, 175);
			this.actionsGrid.SymbolColor = global::System.Drawing.Color.Black;
			this.actionsGrid.TabIndex = 0;
			this.actionsGrid.VerticalTextInColumns = false;
			this.actionsGrid.CellEdited += new GarreTix.Controls.FastGrid.FastGrid.CellEditedEventHandler(this.ActionsGrid_CellEdited);
			this.actionsGrid.ButtonClicked += new GarreTix.Controls.FastGrid.FastGrid.GridButtonEventHandler(this.ActionsGrid_ButtonClicked);
			// 
			// StateDefinitionControl
			// 
			this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.None;
			this.Controls.Add(this.customActionsGroupBox);
			this.Controls.Add(this.standardActionsGroupBox);
			this.Name = "StateDefinitionControl";
			this.Size = new System.Drawing.Size(422, 312);
			this.standardActionsGroupBox.ResumeLayout(false);
			this.standardActionsGroupBox.PerformLayout();
			this.customActionsGroupBox.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion
	}
}
