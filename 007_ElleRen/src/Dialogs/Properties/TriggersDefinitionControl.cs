/*
 * Edits the list of triggers on a UML element that implements IUmlElementWithTriggers, as one page
 * of a properties dialog. LoadElement fills a grid with one row per trigger and keeps the
 * UmlTrigger in the row Tag. The add buttons and the event-column button then add rows or swap a
 * row's event through picker dialogs. Triggers and events created during the session are tracked
 * in newTriggers and newEvents. On save, GetSaveCommand writes grid edits straight into new
 * triggers and turns everything else into commands bundled in one CombinedCommand, while grid
 * changes are reported to the dialog through FieldValueChanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using GarreTix.Common.Commands;
using GarreTix.Controls.FastGrid;
using GarreTix.Localization;
using ElleRen.Core;
using ElleRen.Core.Commands;
using ElleRen.Core.Commands.PropertiesCommands;
using ElleRen.Core.Commands.PropertiesCommands.Uml.State;
using ElleRen.Core.Commands.Renaming;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.DiagramItems.Uml.Interfaces;
using ElleRen.Core.Projecting;
using ElleRen.Dialogs.Pickers;
using ElleRen.ProjectTreeCreation;

namespace ElleRen.Dialogs.Properties
{
    public class TriggersDefinitionControl : PropertiesEditorPage, ILocalizable
    {
        private GridColumn nameColumn;
        private GridColumn eventColumn;
        private GridColumn eventTypeColumn;
        private FastGrid triggersGrid;
        private System.Windows.Forms.Button addTriggerButton;
        private System.Windows.Forms.Button removeTriggerButton;
        private System.Windows.Forms.Button addExistingButton;

        /// <summary>
        /// Triggers created through AddTriggerButton_Click on this page; membership decides whether
        /// a row's edits are written straight into the object or sent as rename and set-event
        /// commands.
        /// </summary>
        private List<UmlTrigger> newTriggers = new List<UmlTrigger>();
        /// <summary>
        /// Events created alongside new triggers by the trigger dialog; they are saved with their
        /// own AddModelElementsCommand, listed ahead of the triggers.
        /// </summary>
        private List<UmlEvent> newEvents = new List<UmlEvent>();

        public TriggersDefinitionControl(IPropertiesDialog form,Project project) : base(form, project)
        {
            // The grid must exist before InitializeGrid runs, because that method clears the
            // designer's columns and builds its own.
            InitializeComponent();
            ApplyLocalization();
            InitializeGrid();
        }

        private void InitializeGrid()
        {
            SpecializedLocalizer localizer = Localizer.Instance.GetControlLocalizer(this);
            triggersGrid.EditStyle = EditStyle.Modal;
            this.triggersGrid.ClearColumns();
            // Unnamed 25-wide first column; the designer sets one fixed column, so every row array
            // below starts with null for it.
            this.triggersGrid.AddColumn("", "", 25);

            nameColumn = new GridColumn(this.triggersGrid.Data, "Trigger", localizer.Get("TriggerHeader", true));
            nameColumn.IsEditable = true;
            this.triggersGrid.AddColumn(nameColumn);

            eventColumn = new GridColumn(this.triggersGrid.Data, "Event", localizer.Get("EventHeader", true));
            // The event cell is not typed into; its button opens the event picker in
            // TriggersGrid_ButtonClicked.
            eventColumn.IsEditable = false;
            eventColumn.EditorType = ValueEditorType.Button;
            this.triggersGrid.AddColumn(eventColumn);

            // Display only: it holds the text from GetEventType, and no save step reads it back.
            eventTypeColumn = new GridColumn(this.triggersGrid.Data, "EventType", localizer.Get("EventTypeHeader", true));
            eventTypeColumn.IsEditable = false;
            this.triggersGrid.AddColumn(eventTypeColumn);
        }

        private void PostConditionTextBox_TextChanged(object sender, EventArgs e)
        {
            FieldValueChanged();
        }

        protected override bool LoadElement(IConcreteDiagramElement item)
        {
            return LoadElement(item.ModelElement);
        }

        protected override bool LoadElement(IModelElement item)
        {
            // Throws InvalidCastException if the element lacks the triggers interface. Null
            // entries in Triggers get no row, so they are also absent from the list GetTriggers
            // builds on save.
            IUmlElementWithTriggers umlTrigger = (IUmlElementWithTriggers)item;

            foreach (UmlTrigger trigger in umlTrigger.Triggers)
            {
                if (trigger != null)
                {
                    GridRow row = this.triggersGrid.AddRow(new object[] { null, trigger.Name, trigger.Event, GetEventType(trigger.Event) });
                    // The Tag links the row back to its trigger; every save step finds triggers
                    // only through it.
                    row.Tag = trigger;
                }
            }

            return true;
        }

        /// <summary>
        /// Maps the event's runtime class to a label; a null event or any other class yields an
        /// empty string, so a trigger with no event shows a blank EventType cell.
        /// </summary>
        private string GetEventType(IUmlEvent @event)
        {
            if (@event is UmlCallEvent)
                return "CallEvent";

            if (@event is UmlSignalEvent)
                return "SignalEvent";

            if (@event is UmlTimeEvent)
                return "TimeEvent";

            if (@event is UmlChangeEvent)
                return "ChangeEvent";

            if (@event is UmlAnyReceiveEvent)
                return "AnyReceiveEvent";

            return "";
        }

        /// <summary>
        /// Gives no command for the diagram-element overload; all of this page's changes are built
        /// by the model-element overload below.
        /// </summary>
        public override Command GetSaveCommand(ref IConcreteDiagramElement item)
        {
            return null;
        }

        public override Command GetSaveCommand(ref IModelElement item)
        {
            IUmlElementWithTriggers umlElement = (IUmlElementWithTriggers)item;

            // Must run before the commands are built, so new triggers carry the grid's current
            // name and event when AddModelElementsCommand adds them.
            SetChangesToNewTriggers();
            List<Command> commands = new List<Command>(); ;

            if (newEvents.Count > 0)
                commands.Add(new AddModelElementsCommand(Project, newEvents));

            if (newTriggers.Count > 0)
                commands.Add(new AddModelElementsCommand(Project, newTriggers));

            // Replaces the element's trigger list with the Tag of each grid row in grid order, so
            // removed rows drop out and picked existing triggers join.
            commands.Add(new SetTriggersCommand(umlElement,GetTriggers()));
            // Renames and event changes of triggers that were not created on this page follow as
            // separate commands.
            commands.AddRange(GetChangeCommandsForExistingTriggers());

            return new CombinedCommand("UpdateTransition", commands);
        }

        /// <summary>
        /// New triggers are not yet in the project, so grid edits are copied into them directly
        /// instead of through commands.
        /// </summary>
        private void SetChangesToNewTriggers()
        {
            // Row 0 is skipped because the designer sets one fixed row; the other two row scans
            // start at 1 for the same reason.
            for (int i = 1; i < triggersGrid.Data.Rows.Count; i++)
            {
                UmlTrigger row = triggersGrid.Data.Rows[i].Tag as UmlTrigger;

                if ((row != null) && (newTriggers.Contains(row)))
                {
                    row.Name = triggersGrid.Data.GetCell(nameColumn,i).GetValueString();
                    // A cell holding anything but an IUmlEvent leaves the trigger with a null
                    // event.
                    row.Event = triggersGrid.Data.GetCell(eventColumn,i).Value as IUmlEvent;
                }
            }
        }

        private IEnumerable<Command> GetChangeCommandsForExistingTriggers()
        {
            List<Command> result = new List<Command>();

            for (int i = 1; i < triggersGrid.Data.Rows.Count; i++)
            {
                UmlTrigger row = triggersGrid.Data.Rows[i].Tag as UmlTrigger;

                // These are rows from LoadElement or AddExistingButton_Click, whose triggers were
                // not created here.
                if ((row != null) && (!newTriggers.Contains(row)))
                {
                    string name = triggersGrid.Data.GetCell(nameColumn,i).GetValueString();

                    // Compared with the trigger's current name, so an unchanged row adds no rename
                    // command.
                    if (row.Name != name)
                    {
                        result.Add(new RenameCommand(row, row, name));
                    }

                    IUmlEvent @event = triggersGrid.Data.GetCell(eventColumn,i).Value as IUmlEvent;
                    // With interface operands this is a reference comparison, so only picking a
                    // different event object adds a SetTriggerEventCommand.
                    if (row.Event != @event)
                        result.Add(new SetTriggerEventCommand(row, @event));
                }
            }

            return result;
        }

        private List<UmlTrigger> GetTriggers()
        {
            List<UmlTrigger> result = new List<UmlTrigger>(triggersGrid.Data.Rows.Count);

            for (int i = 1; i < triggersGrid.Data.Rows.Count; i++)
            {
                UmlTrigger trigger = triggersGrid.Data.Rows[i].Tag as UmlTrigger;

                // Rows without a trigger Tag are left out of the list.
                if (trigger != null)
                {
                    result.Add(trigger);
                }
            }

            return result;
        }


        public SpecializedLocalizer ApplyLocalization()
        {
            SpecializedLocalizer localizer = Localizer.Instance.GetControlLocalizer(this);
            localizer.AutoLocalizeControl(this);
            return localizer;
        }

        public string LocalizedFormName
        {
            get { return "TriggersDefinition"; }
        }

        private void AddTriggerButton_Click(object sender, EventArgs e)
        {
            // The edited item is cast directly to ConcreteDiagramElement, which throws for any
            // other type. A null item, diagram or owner, or an owner that is not a
            // ModelElementBase, passes null to the dialog.
            ModelElementBase owner = ((ConcreteDiagramElement)PropertiesForm.EditedItem)?.ParentDiagram?.Owner as ModelElementBase;

            using (TriggerForm dialog = new TriggerForm(Project, null, owner))
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    UmlTrigger operation = dialog.Trigger;

                    if (operation != null)
                    {
                        GridRow row = this.triggersGrid.AddRowAndEdit(new object[] { null, operation.Name, operation.Event,GetEventType(operation.Event) });
                        row.Tag = operation;
                        // Recorded as new, so SetChangesToNewTriggers edits it in place and
                        // GetSaveCommand adds it to the project.
                        newTriggers.Add(operation);

                        if (dialog.NewEvent != null)
                        {
                            // The dialog may also create an event; it is kept so the save adds it
                            // as well.
                            newEvents.Add(dialog.NewEvent);
                        }
                    }
                }
            }
        }

        private void RemoveTriggerButton_Click(object sender, EventArgs e)
        {
            // Removing a row drops its trigger from the list that GetTriggers builds on save.
            this.triggersGrid.RemoveSelectedRows();
        }

        private void TriggerTextBox_TextChanged(object sender, EventArgs e)
        {
            FieldValueChanged();
        }

        private void TriggersGrid_DataChanged(object sender, EventArgs e)
        {
            FieldValueChanged();
        }

        private void AddExistingButton_Click(object sender, EventArgs e)
        {
            using (ElementPickerForm dialog = new ElementPickerForm(Project,false))
            {
                // Only triggers can be picked.
                dialog.Filter = x => x is UmlTrigger;
                dialog.ViewMode = ProjectTreeViewType.HierarchicalModel;

                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    UmlTrigger trigger = dialog.SelectedModelElement as UmlTrigger;

                    // An existing trigger is not put in newTriggers, so later edits to its row go
                    // through commands; picking the same trigger twice gives two rows.
                    if (trigger != null)
                    {
                        GridRow row = triggersGrid.AddRowAndEdit(new object[] { null, trigger.Name, trigger.Event,GetEventType(trigger.Event) });
                        row.Tag = trigger;
                    }
                }
            }
        }

        private void TriggersGrid_ButtonClicked(object sender, GridButtonEventArgs e)
        {
            // Button clicks in any other column are ignored.
            if (e.ColumnIndex == eventColumn.Index)
            {
                using (ElementPickerForm dialog = new ElementPickerForm(Project,false))
                {
                    dialog.Filter = x => x is IUmlEvent;
                    dialog.ViewMode = ProjectTreeViewType.HierarchicalModel;

                    if (dialog.ShowDialog() == DialogResult.OK)
                    {
                        IUmlEvent operation = dialog.SelectedModelElement as IUmlEvent;

                        if (operation != null)
                        {
                            // Only the cell changes here; the trigger itself is updated when
                            // GetSaveCommand reads the cell.
                            triggersGrid.CurrentRow.SetCell(eventColumn,operation);
                        }
                    }
                }
            }
        }

        private void TriggersGrid_CellEdited(object sender, CellEditedEventArgs e)
        {
        }
        #region Designer

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing && components != null )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        private void InitializeComponent()
        {
            this.addTriggerButton = new System.Windows.Forms.Button();
            this.removeTriggerButton = new System.Windows.Forms.Button();
            this.triggersGrid = new GarreTix.Controls.FastGrid.FastGrid();
            this.addExistingButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            //
            // addTriggerButton
            //
            this.addTriggerButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.addTriggerButton.Location = new System.Drawing.Point(315, 3);
            this.addTriggerButton.Name = "addTriggerButton";
            this.addTriggerButton.Size = new System.Drawing.Size(102, 23);
            this.addTriggerButton.TabIndex = 21;
            this.addTriggerButton.Text = "##AddNewTrigger";
            this.addTriggerButton.UseVisualStyleBackColor = true;
            this.addTriggerButton.Click += new System.EventHandler(this.AddTriggerButton_Click);
            //
            // removeTriggerButton
            //
            this.removeTriggerButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.removeTriggerButton.Location = new System.Drawing.Point(315, 195);
            this.removeTriggerButton.Name = "removeTriggerButton";
            this.removeTriggerButton.Size = new System.Drawing.Size(102, 23);
            this.removeTriggerButton.TabIndex = 22;
            this.removeTriggerButton.Text = "##RemoveTrigger";
            this.removeTriggerButton.UseVisualStyleBackColor = true;
            this.removeTriggerButton.Click += new System.EventHandler(this.RemoveTriggerButton_Click);
            //
            // triggersGrid
            //
            this.triggersGrid.AllowAddNewRow = false;
            this.triggersGrid.AllowColumnDrag = false;
            this.triggersGrid.AllowDeleteRow = false;
            this.triggersGrid.AllowEditing = true;
            this.triggersGrid.AllowMultiSelect = false;
            this.triggersGrid.AllowPasteRows = true;
            this.triggersGrid.AllowRowDrag = false;
            this.triggersGrid.AllowRowResizing = false;
            this.triggersGrid.AllowSort = true;
            this.triggersGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.triggersGrid.ArrowColor = System.Drawing.SystemColors.WindowText;
            this.triggersGrid.AutoScrollAreaSize = 20;
            this.triggersGrid.BackColor = System.Drawing.SystemColors.Window;
            this.triggersGrid.BorderColor = System.Drawing.SystemColors.ControlDark;
            this.triggersGrid.CheckOnlyOnExactClick = false;
            this.triggersGrid.ColumnAutoSize = false;
            this.triggersGrid.ColumnLineColor = System.Drawing.SystemColors.WindowText;
            this.triggersGrid.DefaultRowHeight = 25;
            this.triggersGrid.EditStyle = GarreTix.Controls.FastGrid.EditStyle.Modal;
            this.triggersGrid.EvenRowColor = System.Drawing.Color.FromArgb(((int)(((byte)(10)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.triggersGrid.ExtendLastColumn = false;
            this.triggersGrid.FixedBackColor1 = System.Drawing.SystemColors.ButtonFace;
            this.triggersGrid.FixedBackColor2 = System.Drawing.SystemColors.ButtonFace;
            this.triggersGrid.FixedCellEditStyle = GarreTix.Controls.FastGrid.EditStyle.Deactivated;
            this.triggersGrid.FixedColumnLineColor = System.Drawing.SystemColors.WindowText;
            this.triggersGrid.FixedColumns = 1;
            this.triggersGrid.FixedForeColor = System.Drawing.SystemColors.ControlText;
            this.triggersGrid.FixedRows = 1;
            this.triggersGrid.ForeColor = System.Drawing.SystemColors.WindowText;
            this.triggersGrid.IconColor = System.Drawing.SystemColors.WindowText;
            this.triggersGrid.Location = new System.Drawing.Point(3, 3);
            this.triggersGrid.Name = "triggersGrid";
            this.triggersGrid.NodeButtonBackgroundColor = System.Drawing.Color.White;
            this.triggersGrid.NodeButtonBorderColor = System.Drawing.Color.Gray;
            this.triggersGrid.OffsetOnlyTreeColumn = false;
            this.triggersGrid.SelectedArrowColor = System.Drawing.Color.Black;
            this.triggersGrid.ShowColumnLines = true;
            this.triggersGrid.ShowRowLines = true;
            this.triggersGrid.Size = new System.Drawing.Size(306, 215);
            this.triggersGrid.SymbolColor = System.Drawing.Color.Black;
            this.triggersGrid.TabIndex = 20;
            this.triggersGrid.VerticalTextInColumns = false;
            this.triggersGrid.DataChanged += new System.EventHandler(this.TriggersGrid_DataChanged);
            this.triggersGrid.CellEdited += new GarreTix.Controls.FastGrid.FastGrid.CellEditedEventHandler(this.TriggersGrid_CellEdited);
            this.triggersGrid.ButtonClicked += new GarreTix.Controls.FastGrid.FastGrid.GridButtonEventHandler(this.TriggersGrid_ButtonClicked);
            //
            // addExistingButton
            //
            this.addExistingButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.addExistingButton.Location = new System.Drawing.Point(315, 32);
            this.addExistingButton.Name = "addExistingButton";
            this.addExistingButton.Size = new System.Drawing.Size(102, 23);
            this.addExistingButton.TabIndex = 23;
            this.addExistingButton.Text = "##AddExistingTrigger";
            this.addExistingButton.UseVisualStyleBackColor = true;
            this.addExistingButton.Click += new System.EventHandler(this.AddExistingButton_Click);
            //
            // TransitionDefinitionControl
            //
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.addExistingButton);
            this.Controls.Add(this.removeTriggerButton);
            this.Controls.Add(this.addTriggerButton);
            this.Controls.Add(this.triggersGrid);
            this.Name = "TransitionDefinitionControl";
            this.Size = new System.Drawing.Size(420, 221);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
