/*
 * Shows a BPMN event's trigger definitions in a grid, lets the user add, edit and remove them, and
 * turns the edited list into one undoable command. Setting OwningEvent fills the grid through
 * BindData. The Add button enables only the menu items that fit the current flags; the chosen item
 * builds a definition and passes it to AddNewTrigger, which may open EventTriggerDefinitionForm
 * first. Each flag setter reruns CheckTriggers to hide rows that no longer fit, and GetCommand
 * later collects only the visible rows, together with any extra commands stored with them. Edits
 * set wasChanged, which raises ContentChanged.
 */
using GarreTix.Common.Commands;
using GarreTix.Controls;
using GarreTix.Controls.BetterToolbars.Menu;
using GarreTix.Controls.FastGrid;
using GarreTix.Localization;
using ElleRen.Core.Commands.PropertiesCommands.Bpmn;
using ElleRen.Core.DiagramItems.Bpmn;
using ElleRen.Core.DiagramItems.Bpmn.EventDefinitions;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace ElleRen.Dialogs.Properties.Bpmn
{
	/// <summary>
	/// A control representing the event trigger list in the properties dialogs.
	/// </summary>
	public class EventTriggersControl : UserControl, ILocalizable
	{
		/// <summary>
		/// Built in InitializeContextMenu and shown under addButton by addButton_Click.
		/// </summary>
		private BetterContextMenu contextMenu;
		/// <summary>
		/// Each menu item is kept in a field so addButton_Click can reset its Available state
		/// before every showing of the menu.
		/// </summary>
		private GarreTix.Controls.BetterToolbars.Model.Item cancelTriggerMenuItem;
		private GarreTix.Controls.BetterToolbars.Model.Item compensateTriggerMenuItem;
		private GarreTix.Controls.BetterToolbars.Model.Item conditionalTriggerMenuItem;
		private GarreTix.Controls.BetterToolbars.Model.Item errorTriggerMenuItem;
		private GarreTix.Controls.BetterToolbars.Model.Item escalationTriggerMenuItem;
		private GarreTix.Controls.BetterToolbars.Model.Item linkTriggerMenuItem;
		private GarreTix.Controls.BetterToolbars.Model.Item messageTriggerMenuItem;
		private GarreTix.Controls.BetterToolbars.Model.Item signalTriggerMenuItem;
		private GarreTix.Controls.BetterToolbars.Model.Item terminateTriggerMenuItem;
		private GarreTix.Controls.BetterToolbars.Model.Item timerTriggerMenuItem;
		private GridColumn triggerColumn;
		private GridColumn descriptionColumn;
		/// <summary>
		/// Hidden column that holds, per row, the List&lt;Command&gt; returned by the definition
		/// form; GetCommand reads it, and rows loaded by BindData or added without the form hold
		/// null here.
		/// </summary>
		private GridColumn additionalCommandsColumn;
		/// <summary>
		/// These flags are passed as a group to EventDefinition.IsAvailableForEventType, both to
		/// filter menu items and to hide rows.
		/// </summary>
		private BpmnEvent owningEvent;
		private EventTimingType timingType;
		private bool interrupting;
		private bool boundary;
		private bool subprocess;
		private bool throwing;
		private GarreTix.Controls.FastGrid.FastGrid triggersGrid;
		private Button removeButton;
		private Button editButton;
		private Button addButton;
		/// <summary>
		/// GetCommand returns null while this is false; change it through WasChanged so
		/// ContentChanged is raised.
		/// </summary>
		private bool wasChanged = false;
		/// <summary>
		/// True only while BindData fills the grid; FieldValueChanged ignores calls while it is
		/// set.
		/// </summary>
		private bool initializing = false;
		private IContainer components = null;

		#region Properties

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public BpmnEvent OwningEvent
		{
			get
			{
				return this.owningEvent;
			}
			set
			{
				this.owningEvent = value;
				// Boundary and subprocess are derived from the event and written to the fields
				// directly, so no CheckTriggers run happens here. The value must not be null,
				// because Owner is read from it before BindData's null check.
				this.boundary = this.owningEvent is BpmnBoundaryEvent;
				this.subprocess = this.owningEvent.Owner is BpmnSubProcess;
				// BindData does not call CheckTriggers, so rows are filtered by the flags only
				// once a flag property is set after this.
				BindData();
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public EventTimingType TimingType
		{
			get
			{
				return this.timingType;
			}
			set
			{
				// Each flag setter reruns CheckTriggers, so rows that no longer fit are hidden
				// rather than deleted and come back if the flag is set back.
				this.timingType = value;
				this.CheckTriggers();
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public bool Interrupting
		{
			get
			{
				return this.interrupting;
			}
			set
			{
				this.interrupting = value;
				this.CheckTriggers();
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public bool Boundary
		{
			get
			{
				return this.boundary;
			}
			set
			{
				this.boundary = value;
				this.CheckTriggers();
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public bool Subprocess
		{
			get
			{
				return this.subprocess;
			}
			set
			{
				this.subprocess = value;
				this.CheckTriggers();
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public bool Throwing
		{
			get
			{
				return this.throwing;
			}
			set
			{
				this.throwing = value;
				this.CheckTriggers();
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool WasChanged
		{
			get
			{
				return this.wasChanged;
			}
			// Setting true raises ContentChanged every time, even if it was already true; setting
			// false raises nothing.
			protected set
			{
				this.wasChanged = value;
				if (this.wasChanged)
				{
					this.OnContentChanged(EventArgs.Empty);
				}
			}
		}

		public bool Initializing
		{
			get
			{
				return this.initializing;
			}
		}

		/// <summary>
		/// Gets the name of the localized form.
		/// </summary>
		/// <value>The name of the localized form.</value>
		public string LocalizedFormName
		{
			get
			{
				// Used as the form key for the localized column headers in InitializeGrid.
				return "EventTriggersControl";
			}
		}

		#endregion

		#region Events

		public event EventHandler ContentChanged;

		private void OnContentChanged(EventArgs e)
		{
			if (ContentChanged != null) ContentChanged(this, e);
		}

		#endregion

		#region Construction and Localization

		public EventTriggersControl()
		{
			// Order matters: InitializeComponent creates triggersGrid and the buttons that
			// InitializeGrid and ApplyLocalization then use.
			InitializeComponent();
			InitializeGrid();
			ApplyLocalization();
			InitializeContextMenu();
		}

		/// <summary>
		/// Initializes the context menu.
		/// </summary>
		private void InitializeContextMenu()
		{
			this.contextMenu = new BetterContextMenu();
			this.contextMenu.Renderer = ApplicationDefaults.DefaultBetterToolbarRenderer;
			// The menu gets this control's localizer so item keys such as "CancelTrigger" are
			// resolved for this control.
			this.contextMenu.Localizer = Localizer.Instance.GetControlLocalizer(this);

			this.cancelTriggerMenuItem = this.contextMenu.AddItem("CancelTrigger", cancelTriggerMenuItem_Click);
			this.compensateTriggerMenuItem = this.contextMenu.AddItem("CompensateTrigger", compensateTriggerMenuItem_Click);
			this.conditionalTriggerMenuItem = this.contextMenu.AddItem("ConditionalTrigger", conditionalTriggerMenuItem_Click);
			this.errorTriggerMenuItem = this.contextMenu.AddItem("ErrorTrigger", errorTriggerMenuItem_Click);
			this.escalationTriggerMenuItem = this.contextMenu.AddItem("EscalationTrigger", escalationTriggerMenuItem_Click);
			this.linkTriggerMenuItem = this.contextMenu.AddItem("LinkTrigger", linkTriggerMenuItem_Click);
			this.messageTriggerMenuItem = this.contextMenu.AddItem("MessageTrigger", messageTriggerMenuItem_Click);
			this.signalTriggerMenuItem = this.contextMenu.AddItem("SignalTrigger", signalTriggerMenuItem_Click);
			this.terminateTriggerMenuItem = this.contextMenu.AddItem("TerminateTrigger", terminateTriggerMenuItem_Click);
			this.timerTriggerMenuItem = this.contextMenu.AddItem("TimerTrigger", timerTriggerMenuItem_Click);
		}

		/// <summary>
		/// Returns a specialized localizer and localizes the texts inside the control (using it).
		/// </summary>
		/// <returns>The specialized localizer.</returns>
		public SpecializedLocalizer ApplyLocalization()
		{
			SpecializedLocalizer result = Localizer.Instance.GetControlLocalizer(this);
			result.AutoLocalizeControl(this);

			return result;
		}

		/// <summary>
		/// Initializes the grid layout.
		/// </summary>
		private void InitializeGrid()
		{
			// Column 0 is the narrow fixed column, 20 wide. This is why every row array starts
			// with a null, giving four values: fixed cell, type name, description, extra commands.
			this.triggersGrid.Data.FixedColumns = 1;
			this.triggersGrid.Data.Columns[0].BasicWidth = 20;

			this.triggerColumn = new GridColumn(this.triggersGrid.Data, "TriggerColumn", Localizer.Instance.GetLocalized(this.LocalizedFormName, "Control", "TriggerColumn"), 80);
			this.triggerColumn.IsEditable = false;
			this.triggersGrid.AddColumn(this.triggerColumn);

			this.descriptionColumn = new GridColumn(this.triggersGrid.Data, "DescriptionColumn", Localizer.Instance.GetLocalized(this.LocalizedFormName, "Control", "DescriptionColumn"), 300);
			this.descriptionColumn.IsEditable = false;
			this.triggersGrid.AddColumn(this.descriptionColumn);

			// Width 0 and Visible false keep the stored commands out of sight while still giving
			// each row a cell to hold them.
			this.additionalCommandsColumn = new GridColumn(this.triggersGrid.Data, "AdditionalCommandsColumn", Localizer.Instance.GetLocalized(this.LocalizedFormName, "Control", "AdditionalCommandsColumn"), 0);
			this.additionalCommandsColumn.Visible = false;
			this.triggersGrid.AddColumn(this.additionalCommandsColumn);
		}

		/// <summary>
		/// Populates the control with data from the event.
		/// </summary>
		private void BindData()
		{
			// With no event there is nothing to load and initializing stays false.
			if (this.owningEvent == null) return;

			this.initializing = true;

			if (this.owningEvent.Definitions != null)
			{
				foreach (EventDefinition definition in this.owningEvent.Definitions)
				{
					// Rows for existing definitions carry null in the commands cell, so GetCommand
					// adds no extra commands for them.
					GridRow row = this.triggersGrid.AddRow(new object[] { null, definition.GetTypeName(), definition.GetStringDefinition(), null });
					row.Tag = definition;
				}
			}

			this.initializing = false;
		}

		#endregion

		#region Grid Events

		/// <summary>
		/// Handles field change events from subcontrols.
		/// </summary>
		internal void FieldValueChanged()
		{
			// Keeps loading from BindData from counting as a user edit.
			if (!this.initializing)
			{
				this.WasChanged = true;
			}
		}

		#endregion

		#region Grid Modification

		/// <summary>
		/// Adds a new cancel trigger.
		/// </summary>
		private void cancelTriggerMenuItem_Click(object sender, EventArgs e)
		{
			this.AddNewTrigger(new CancelEventDefinition(this.owningEvent));
		}

		/// <summary>
		/// Adds a new compensate trigger.
		/// </summary>
		private void compensateTriggerMenuItem_Click(object sender, EventArgs e)
		{
			this.AddNewTrigger(new CompensateEventDefinition(this.owningEvent));
		}

		/// <summary>
		/// Adds a new event definition to the control.
		/// </summary>
		/// <param name="eventDefinition">The event definition to add.</param>
		private void AddNewTrigger(EventDefinition eventDefinition)
		{
			List<Command> commands = null;
			GridRow row;

			// Only definitions with extra properties open the form; others are added at once with
			// null commands.
			if (eventDefinition.HasAdditionalProperties)
			{
				using (EventTriggerDefinitionForm eform = new EventTriggerDefinitionForm(eventDefinition))
				{
					if (eform.ShowDialog(this.ParentForm) == DialogResult.OK)
					{
						commands = eform.AdditionalCommands;
						// The form's Definition replaces the one passed in, so the row Tag holds
						// the edited object.
						eventDefinition = eform.Definition;
					}
					else return;
				}
			}

			row = this.triggersGrid.AddRow(new object[] { null, eventDefinition.GetTypeName(), eventDefinition.GetStringDefinition(), commands });
			row.Tag = eventDefinition;
			this.FieldValueChanged();
		}

		/// <summary>
		/// Adds a new conditional trigger.
		/// </summary>
		private void conditionalTriggerMenuItem_Click(object sender, EventArgs e)
		{
			this.AddNewTrigger(new ConditionalEventDefinition(this.owningEvent));
		}

		/// <summary>
		/// Adds a new error trigger.
		/// </summary>
		private void errorTriggerMenuItem_Click(object sender, EventArgs e)
		{
			this.AddNewTrigger(new ErrorEventDefinition(this.owningEvent));
		}

		/// <summary>
		/// Adds a new escalation trigger.
		/// </summary>
		private void escalationTriggerMenuItem_Click(object sender, EventArgs e)
		{
			this.AddNewTrigger(new EscalationEventDefinition(this.owningEvent));
		}

		/// <summary>
		/// Adds a new link trigger.
		/// </summary>
		private void linkTriggerMenuItem_Click(object sender, EventArgs e)
		{
			this.AddNewTrigger(new LinkEventDefinition(this.owningEvent));
		}

		/// <summary>
		/// Adds a new message trigger.
		/// </summary>
		private void messageTriggerMenuItem_Click(object sender, EventArgs e)
		{
			this.AddNewTrigger(new MessageEventDefinition(this.owningEvent));
		}

		/// <summary>
		/// Adds a new signal trigger.
		/// </summary>
		private void signalTriggerMenuItem_Click(object sender, EventArgs e)
		{
			this.AddNewTrigger(new SignalEventDefinition(this.owningEvent));
		}

		/// <summary>
		/// Adds a new terminate trigger.
		/// </summary>
		private void terminateTriggerMenuItem_Click(object sender, EventArgs e)
		{
			this.AddNewTrigger(new TerminateEventDefinition(this.owningEvent));
		}

		/// <summary>
		/// Adds a new timer trigger.
		/// </summary>
		private void timerTriggerMenuItem_Click(object sender, EventArgs e)
		{
			this.AddNewTrigger(new TimerEventDefinition(this.owningEvent));
		}

		/// <summary>
		/// Edit the current row.
		/// </summary>
		private void editButton_Click(object sender, EventArgs e)
		{
			// Does nothing when no row is current or the current row's Tag is not an
			// EventDefinition.
			if (this.triggersGrid.CurrentRow != null && this.triggersGrid.CurrentRow.Tag is EventDefinition)
			{
				EventDefinition eventDefinition = this.triggersGrid.CurrentRow.Tag as EventDefinition;

				// Definitions without extra properties have nothing to edit, so this button does
				// nothing for them.
				if (eventDefinition.HasAdditionalProperties)
				{
					using (EventTriggerDefinitionForm eform = new EventTriggerDefinitionForm(eventDefinition))
					{
						if (eform.ShowDialog(this.ParentForm) == DialogResult.OK)
						{
							eventDefinition = eform.Definition;
							List<Command> commands = eform.AdditionalCommands;

							// The index is read before RemoveRow so the new row goes back to the
							// same place; a row at index 3 is removed and its replacement is
							// inserted at index 3. The old row's stored commands go with it, and
							// the new row holds the form's commands.
							int rowIndex = this.triggersGrid.CurrentRowIndex;
							this.triggersGrid.RemoveRow(this.triggersGrid.CurrentRow);

							GridRow row = this.triggersGrid.InsertRow(rowIndex, new object[] { null, eventDefinition.GetTypeName(), eventDefinition.GetStringDefinition(), commands });
							row.Tag = eventDefinition;
							this.FieldValueChanged();
						}
					}
				}
			}
		}

		/// <summary>
		/// Remove the current row.
		/// </summary>
		private void removeButton_Click(object sender, EventArgs e)
		{
			// FieldValueChanged is called even when no row is selected, so WasChanged becomes true
			// anyway.
			this.triggersGrid.RemoveSelectedRows();
			this.FieldValueChanged();
		}

		/// <summary>
		/// Show the context menu to add a new trigger.
		/// </summary>
		private void addButton_Click(object sender, EventArgs e)
		{
			// Set which definition types are available
			this.cancelTriggerMenuItem.Available = EventDefinition.IsAvailableForEventType<CancelEventDefinition>(this.timingType, this.interrupting, this.boundary, this.subprocess, this.throwing);
			this.compensateTriggerMenuItem.Available = EventDefinition.IsAvailableForEventType<CompensateEventDefinition>(this.timingType, this.interrupting, this.boundary, this.subprocess, this.throwing);
			this.conditionalTriggerMenuItem.Available = EventDefinition.IsAvailableForEventType<ConditionalEventDefinition>(this.timingType, this.interrupting, this.boundary, this.subprocess, this.throwing);
			this.errorTriggerMenuItem.Available = EventDefinition.IsAvailableForEventType<ErrorEventDefinition>(this.timingType, this.interrupting, this.boundary, this.subprocess, this.throwing);
			this.escalationTriggerMenuItem.Available = EventDefinition.IsAvailableForEventType<EscalationEventDefinition>(this.timingType, this.interrupting, this.boundary, this.subprocess, this.throwing);
			this.linkTriggerMenuItem.Available = EventDefinition.IsAvailableForEventType<LinkEventDefinition>(this.timingType, this.interrupting, this.boundary, this.subprocess, this.throwing);
			this.messageTriggerMenuItem.Available = EventDefinition.IsAvailableForEventType<MessageEventDefinition>(this.timingType, this.interrupting, this.boundary, this.subprocess, this.throwing);
			this.signalTriggerMenuItem.Available = EventDefinition.IsAvailableForEventType<SignalEventDefinition>(this.timingType, this.interrupting, this.boundary, this.subprocess, this.throwing);
			this.terminateTriggerMenuItem.Available = EventDefinition.IsAvailableForEventType<TerminateEventDefinition>(this.timingType, this.interrupting, this.boundary, this.subprocess, this.throwing);
			this.timerTriggerMenuItem.Available = EventDefinition.IsAvailableForEventType<TimerEventDefinition>(this.timingType, this.interrupting, this.boundary, this.subprocess, this.throwing);

			// The offset (0, addButton height) puts the menu's corner at the button's bottom-left
			// corner, 23 pixels down with the designer size.
			this.contextMenu.ShowMenu(this.addButton, new System.Drawing.Point(0, this.addButton.Bounds.Height), true, MenuDirection.Left, false);
		}

		#endregion

		/// <summary>
		/// Gets the command to define the event triggers.
		/// </summary>
		/// <returns>The command to add the triggers.</returns>
		public Command GetCommand()
		{
			// Null means nothing was edited, so callers must handle a null command.
			if (!this.wasChanged) return null;

			List<Command> definitionCommands = new List<Command>();
			List<EventDefinition> definitions = new List<EventDefinition>();
			// Starts at 1, matching the single fixed row set in InitializeComponent.
			for (int r = 1; r < this.triggersGrid.Data.Rows.Count; r++)
			{
				GridRow row = this.triggersGrid.Data.Rows[r];
				// Rows hidden by CheckTriggers are dropped, so the saved trigger list matches the
				// current flags even if the user added them earlier.
				if (row.Visible)
				{
					EventDefinition def = row.Tag as EventDefinition;
					// Definitions are collected in grid row order.
					definitions.Add(def);
					List<Command> commands = row.GetCell(this.additionalCommandsColumn).Value as List<Command>;
					// Extra commands are gathered in the same row order, each list kept in its own
					// order.
					if (commands != null) definitionCommands.AddRange(commands);
				}
			}
			// SetEventTriggersCommand is appended after every row's extra commands, so those run
			// before the trigger list is set.
			definitionCommands.Add(new SetEventTriggersCommand(this.owningEvent, definitions));

			// All commands are wrapped in one CombinedCommand named "SetEventTriggers".
			return new CombinedCommand("SetEventTriggers", definitionCommands);
		}

		/// <summary>
		/// Check the triggers against the event properties to show the correct ones.
		/// </summary>
		private void CheckTriggers()
		{
			// Same row range as GetCommand: the fixed row at index 0 is skipped.
			for (int r = 1; r < this.triggersGrid.Data.Rows.Count; r++)
			{
				GridRow row = this.triggersGrid.Data.Rows[r];
				EventDefinition def = row.Tag as EventDefinition;

				// Rows are only shown or hidden, never removed, so visibility always reflects the
				// latest flag values.
				if (!EventDefinition.IsAvailableForEventType(def, this.timingType, this.interrupting, this.boundary, this.subprocess, this.throwing))
				{
					row.Visible = false;
				}
				else
				{
					row.Visible = true;
				}
			}

			// Repaints the grid so changed row visibility shows at once.
			this.triggersGrid.Invalidate();
		}

		/// <summary>
		/// Disposes the designer component container when disposing; the base class handles the
		/// rest.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the designer layout: the grid fills the left 426 pixels and anchors to all sides,
		/// while Add, Edit and Remove sit in a 96-wide column at x 432 (y 0, 29, 58) and anchor to
		/// the top right.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.removeButton = new System.Windows.Forms.Button();
			this.editButton = new System.Windows.Forms.Button();
			this.addButton = new System.Windows.Forms.Button();
			this.triggersGrid = new GarreTix.Controls.FastGrid.FastGrid();
			this.SuspendLayout();

			this.removeButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.removeButton.Location = new System.Drawing.Point(432, 58);
			this.removeButton.Name = "removeButton";
			this.removeButton.Size = new System.Drawing.Size(96, 23);
			this.removeButton.TabIndex = 4;
			this.removeButton.Text = "%%Buttons.Remove";
			this.removeButton.UseVisualStyleBackColor = true;
			this.removeButton.Click += new EventHandler(this.removeButton_Click);

			this.editButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.editButton.Location = new System.Drawing.Point(432, 29);
			this.editButton.Name = "editButton";
			this.editButton.Size = new System.Drawing.Size(96, 23);
			this.editButton.TabIndex = 3;
			this.editButton.Text = "%%Buttons.Edit";
			this.editButton.UseVisualStyleBackColor = true;
			this.editButton.Click += new EventHandler(this.editButton_Click);

			this.addButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.addButton.Location = new System.Drawing.Point(432, 0);
			this.addButton.Margin = new Padding(3, 3, 0, 3);
			this.addButton.Name = "addButton";
			this.addButton.Size = new System.Drawing.Size(96, 23);
			this.addButton.TabIndex = 1;
			this.addButton.Text = "%%Buttons.Add";
			this.addButton.UseVisualStyleBackColor = true;
			this.addButton.Click += new EventHandler(this.addButton_Click);

			this.triggersGrid.AllowAddNewRow = false;
			this.triggersGrid.AllowColumnDrag = false;
			this.triggersGrid.AllowMultiSelect = false;
			this.triggersGrid.AllowRowDrag = false;
			this.triggersGrid.AllowRowResizing = false;
			this.triggersGrid.AllowSort = true;
			this.triggersGrid.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.triggersGrid.BackColor = System.Drawing.SystemColors.Window;
			this.triggersGrid.ColumnAutoSize = false;
			this.triggersGrid.CurrentColumnIndex = -1;
			this.triggersGrid.CurrentRowIndex = -1;
			this.triggersGrid.DefaultRowHeight = 25;
			this.triggersGrid.EditStyle = EditStyle.Default;
			this.triggersGrid.ExtendLastColumn = false;
			this.triggersGrid.FixedCellEditStyle = EditStyle.None;
			this.triggersGrid.FixedColumns = 1;
			this.triggersGrid.FixedRows = 1;
			this.triggersGrid.Location = new System.Drawing.Point(0, 0);
			this.triggersGrid.Name = "triggersGrid";
			this.triggersGrid.OffsetX = 0;
			this.triggersGrid.OffsetY = 0;
			this.triggersGrid.ShowColumnLines = true;
			this.triggersGrid.Size = new System.Drawing.Size(426, 467);
			this.triggersGrid.TabIndex = 0;
			this.triggersGrid.VerticalTextInColumns = false;
			this.triggersGrid.ScaleFactor = 1f;

			this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			this.AutoScaleMode = AutoScaleMode.None;
			this.Controls.Add(this.removeButton);
			this.Controls.Add(this.editButton);
			this.Controls.Add(this.addButton);
			this.Controls.Add(this.triggersGrid);
			this.Name = "EventTriggersControl";
			this.Size = new System.Drawing.Size(528, 467);
			this.ResumeLayout(false);
		}
	}
}
