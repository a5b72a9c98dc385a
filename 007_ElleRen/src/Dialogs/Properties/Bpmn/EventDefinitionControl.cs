/*
 * Property page that edits a BPMN event's timing type, its throw, interrupting, parallel-multiple
 * and cancel-activity flags, and its triggers through a nested EventTriggersControl. The
 * constructor builds the controls, localizes them and then fills the timing combo from
 * EventTimingType.Values. LoadElement copies an event's values into the controls and hands the
 * event to the triggers control. GetSaveCommand reads the controls back into one CombinedCommand.
 * The change handlers keep the checkboxes consistent with each other and push each new state into
 * the triggers control.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using GarreTix.Common.Commands;
using GarreTix.Common.Utils;
using GarreTix.Controls.ThemedControls;
using GarreTix.Localization;
using ElleRen.Core.Commands.Bpmn;
using ElleRen.Core.DiagramItems.Bpmn;
using ElleRen.Core.Projecting;

namespace ElleRen.Dialogs.Properties.Bpmn
{
    public class EventDefinitionControl : PropertiesEditorPage, ILocalizable
    {
        private SpecializedLocalizer localizer;

        private Label typeLabel;
        private CheckBox interruptingCheckBox;
        private ThemedComboBox timingTypeComboBox;
        private CheckBox parallelMultipleCheckBox;
        private CheckBox throwCheckBox;
        private EventTriggersControl eventTriggersControl;
        private CheckBox cancelActivityCheckBox;

        private System.ComponentModel.IContainer components = null;

        public string LocalizedFormName
        {
            get { return "EventDefinitionControl"; }
        }

        /// <summary>
        /// Constructor that creates a properties editor Control with a Project
        /// </summary>
        /// <param name="form">IPropertiesDialog</param>
        /// <param name="project">Project</param>
        public EventDefinitionControl(IPropertiesDialog form, Core.Projecting.Project project)
            : base(form, project)
        {
            InitializeComponent();

            // ApplyLocalization must run before InitializeComboBoxes, because the combo items are
            // built with the localizer field, which is null until this call.
            ApplyLocalization();
            InitializeComboBoxes();
        }

        private void InitializeComboBoxes()
        {
            foreach (EventTimingType et in EventTimingType.Values)
            {
                // Each item carries the EventTimingType object itself as its value, so LoadElement
                // can select it by object and GetSaveCommand can read it back typed.
                timingTypeComboBox.AddItem(new LocalizedComboItem(localizer, et.Name, et, false));
            }
        }

        public SpecializedLocalizer ApplyLocalization()
        {
            localizer = Localizer.Instance.GetControlLocalizer(this);
            localizer.AutoLocalizeControl(this);
            return localizer;
        }

        protected override bool LoadElement(IConcreteDiagramElement item)
        {
            // The diagram-element overload forwards to the model-element overload, so the page
            // always edits the underlying model element.
            return LoadElement(item.ModelElement);
        }

        protected override bool LoadElement(IModelElement item)
        {
            // The cast throws InvalidCastException if the element is not a BpmnEvent.
            BpmnEvent e = (BpmnEvent)item;

            // The timing type is set before the checkboxes, so any enabling or clearing done by
            // the change handlers is then overwritten by the event's stored flags.
            timingTypeComboBox.SetSelectedObjectItemValue(e.TimingType, -1);
            // Boundary events get no throw option: the box is left unchecked and hidden.
            throwCheckBox.Checked = (!(e is BpmnBoundaryEvent)) && e.IsThrow;
            throwCheckBox.Visible = !(e is BpmnBoundaryEvent);
            interruptingCheckBox.Checked = e.IsInterrupting;
            parallelMultipleCheckBox.Checked = e.ParallelMultiple;
            BpmnBoundaryEvent b = e as BpmnBoundaryEvent;
            // Cancel-activity exists only on boundary events, so for any other event the box is
            // hidden.
            if (b != null)
            {
                cancelActivityCheckBox.Checked = (b).CancelActivity;
            }
            else
            {
                cancelActivityCheckBox.Visible = false;
            }
            eventTriggersControl.OwningEvent = e;

            return true;
        }

        public override Command GetSaveCommand(ref IConcreteDiagramElement item)
        {
            // No save command at the diagram-element level; every change is saved through the
            // model-element overload.
            return null;
        }

        public override Command GetSaveCommand(ref IModelElement item)
        {
            BpmnEvent e = (BpmnEvent)item;

            // A command is added for every field whether or not it changed, and the
            // cancel-activity command is added only for boundary events.
            List<Command> commands = new List<Command>();
            commands.Add(new SetTimingTypeCommand(e, timingTypeComboBox.GetSelectedObjectItemValue<EventTimingType>()));
            commands.Add(new SetEventThrowCommand(e, throwCheckBox.Checked));
            commands.Add(new SetEventInterruptingCommand(e, interruptingCheckBox.Checked));
            commands.Add(new SetParallelMultipleCommand(e, parallelMultipleCheckBox.Checked));
            BpmnBoundaryEvent b = e as BpmnBoundaryEvent;
            if (b != null) commands.Add(new SetCancelActivityCommand(b, cancelActivityCheckBox.Checked));

            // The triggers control may return null when it has nothing to save, and then nothing
            // is added.
            Command cc = eventTriggersControl.GetCommand();
            if (cc != null) commands.Add(cc);

            return new CombinedCommand("SetBpmnEventProperties", commands);
        }

        private void TaskTypeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            FieldValueChanged();
        }

        private void StartQuantityNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            FieldValueChanged();
        }

        private void CompletionQuantityNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            FieldValueChanged();
        }

        private void InterruptingCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            FieldValueChanged();
            eventTriggersControl.Interrupting = interruptingCheckBox.Checked;
        }

        private void ThrowCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            FieldValueChanged();
            // A throwing event is treated as interrupting, so the box is locked checked.
            // Unchecking throw re-enables it but leaves it checked.
            if (throwCheckBox.Checked)
            {
                interruptingCheckBox.Enabled = false;
                interruptingCheckBox.Checked = true;
            }
            else
            {
                interruptingCheckBox.Enabled = true;
            }
            eventTriggersControl.Throwing = throwCheckBox.Checked;
        }

        private void TimingTypeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            FieldValueChanged();
            EventTimingType ett = timingTypeComboBox.GetSelectedObjectItemValue<EventTimingType>();
            // Throw is allowed only for Intermediate timing. Any other timing disables and clears
            // it, which runs ThrowCheckBox_CheckedChanged if the box was checked.
            if (ett == EventTimingType.Intermediate)
            {
                throwCheckBox.Enabled = true;
            }
            else
            {
                throwCheckBox.Enabled = false;
                throwCheckBox.Checked = false;
            }
            // Example: switching from Intermediate with throw checked to Start clears throw, and
            // that handler re-enables interrupting. This condition is then false, so interrupting
            // and parallel-multiple stay enabled. Choosing End disables and clears both.
            if (ett == EventTimingType.End || throwCheckBox.Checked)
            {
                interruptingCheckBox.Enabled = false;
                interruptingCheckBox.Checked = false;
                parallelMultipleCheckBox.Enabled = false;
                parallelMultipleCheckBox.Checked = false;
            }
            else
            {
                interruptingCheckBox.Enabled = true;
                parallelMultipleCheckBox.Enabled = true;
            }

            // The triggers control is updated last, after the checkboxes have settled.
            eventTriggersControl.TimingType = ett;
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
        /// Only the interrupting, throw and timing controls get change handlers here, so toggling
        /// parallel-multiple or cancel-activity does not call FieldValueChanged.
        /// </summary>
        private void InitializeComponent()
        {
            typeLabel = new Label();
            interruptingCheckBox = new CheckBox();
            timingTypeComboBox = new ThemedComboBox();
            parallelMultipleCheckBox = new CheckBox();
            throwCheckBox = new CheckBox();
            eventTriggersControl = new EventTriggersControl();
            cancelActivityCheckBox = new CheckBox();
            SuspendLayout();
            // 
            // typeLabel
            // 
            typeLabel.AutoSize = true;
            typeLabel.Location = new Point(3, 6);
            typeLabel.Name = "typeLabel";
            typeLabel.Size = new Size(45, 13);
            typeLabel.TabIndex = 0;
            typeLabel.Text = "##Type";
            // 
            // interruptingCheckBox
            // 
            interruptingCheckBox.AutoSize = true;
            interruptingCheckBox.Location = new Point(6, 53);
            interruptingCheckBox.Name = "interruptingCheckBox";
            interruptingCheckBox.Size = new Size(93, 17);
            interruptingCheckBox.TabIndex = 3;
            interruptingCheckBox.Text = "##Interrupting";
            interruptingCheckBox.UseVisualStyleBackColor = true;
            interruptingCheckBox.CheckedChanged += new EventHandler(InterruptingCheckBox_CheckedChanged);
            // 
            // timingTypeComboBox
            // 
            timingTypeComboBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            timingTypeComboBox.DropDownKind = ComboBoxKind.DropDownList;
            timingTypeComboBox.Location = new Point(133, 3);
            timingTypeComboBox.Name = "timingTypeComboBox";
            timingTypeComboBox.Size = new Size(233, 21);
            timingTypeComboBox.TabIndex = 1;
            timingTypeComboBox.SelectedIndexChanged += new EventHandler(TimingTypeComboBox_SelectedIndexChanged);
            // 
            // parallelMultipleCheckBox
            // 
            parallelMultipleCheckBox.AutoSize = true;
            parallelMultipleCheckBox.Location = new Point(6, 76);
            parallelMultipleCheckBox.Name = "parallelMultipleCheckBox";
            parallelMultipleCheckBox.Size = new Size(110, 17);
            parallelMultipleCheckBox.TabIndex = 4;
            parallelMultipleCheckBox.Text = "##ParallelMultiple";
            parallelMultipleCheckBox.UseVisualStyleBackColor = true;
            // 
            // throwCheckBox
            // 
            throwCheckBox.AutoSize = true;
            throwCheckBox.Location = new Point(6, 30);
            throwCheckBox.Name = "throwCheckBox";
            throwCheckBox.Size = new Size(70, 17);
            throwCheckBox.TabIndex = 2;
            throwCheckBox.Text = "##Throw";
            throwCheckBox.UseVisualStyleBackColor = true;
            throwCheckBox.CheckedChanged += new EventHandler(ThrowCheckBox_CheckedChanged);
            // 
            // eventTriggersControl
            // 
            eventTriggersControl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            eventTriggersControl.Boundary = false;
            eventTriggersControl.Interrupting = false;
            eventTriggersControl.Location = new Point(3, 122);
            eventTriggersControl.Name = "eventTriggersControl";
            eventTriggersControl.Size = new Size(363, 259);
            eventTriggersControl.Subprocess = false;
            eventTriggersControl.TabIndex = 6;
            eventTriggersControl.Throwing = false;
            eventTriggersControl.TimingType = null;
            // 
            // cancelActivityCheckBox
            // 
            cancelActivityCheckBox.AutoSize = true;
            cancelActivityCheckBox.Location = new Point(6, 99);
            cancelActivityCheckBox.Name = "cancelActivityCheckBox";
            cancelActivityCheckBox.Size = new Size(107, 17);
            cancelActivityCheckBox.TabIndex = 5;
            cancelActivityCheckBox.Text = "##CancelActivity";
            cancelActivityCheckBox.UseVisualStyleBackColor = true;
            // 
            // EventDefinitionControl
            // 
            AutoScaleMode = AutoScaleMode.None;
            AutoScroll = true;
            Controls.Add(cancelActivityCheckBox);
            Controls.Add(eventTriggersControl);
            Controls.Add(throwCheckBox);
            Controls.Add(parallelMultipleCheckBox);
            Controls.Add(interruptingCheckBox);
            Controls.Add(timingTypeComboBox);
            Controls.Add(typeLabel);
            Name = "EventDefinitionControl";
            Size = new Size(369, 384);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
