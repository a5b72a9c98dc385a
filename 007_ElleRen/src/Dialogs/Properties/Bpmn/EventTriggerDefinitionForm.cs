/*
 * Dialog that picks the editor matching an event definition's concrete type and sizes itself
 * around that editor. On OK, the editor is asked for the resulting definition and any extra
 * commands. The caller reads these through Definition and AdditionalCommands after the dialog
 * closes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using GarreTix.Common.Commands;
using GarreTix.Controls.Base;
using GarreTix.Localization;
using ElleRen.Core.DiagramItems.Bpmn;
using ElleRen.Core.DiagramItems.Bpmn.EventDefinitions;

namespace ElleRen.Dialogs.Properties.Bpmn
{
    public class EventTriggerDefinitionForm : DialogForm
    {
        private EventTriggerDefinitionControl editor;
        private List<Command> additionalCommands;
        private EventDefinition definition;
        private Button cancelButton;
        private Button okButton;

        private System.ComponentModel.IContainer components = null;

        public List<Command> AdditionalCommands
        {
            get { return additionalCommands; }
        }

        public EventDefinition Definition
        {
            get { return definition; }
        }

        public override string LocalizedFormName
        {
            get { return "EventTriggerDefinitionForm"; }
        }

        /// <summary>
        /// Constructor that creates a new form for editing the given event definition
        /// </summary>
        public EventTriggerDefinitionForm(EventDefinition definition)
        {
            InitializeComponent();
            // The editor is added before scaling and theming run, so they apply to it as well.
            InitializeEditor(definition);
            InitializeScalingAndTheme();
            SetMinimumSize(260, 160);
            // Holds the original definition until an OK click replaces it with the editor's
            // result.
            this.definition = definition;
        }

        private void InitializeEditor(EventDefinition definition)
        {
            editor = null;
            // The type tests run in order with is, so the first listed base type that matches
            // wins. A definition matching none leaves editor null, and the dialog shows only its
            // buttons.
            if (definition is CompensateEventDefinition)
            {
                editor = new CompensateEventDefinitionControl();
            }
            else if (definition is ConditionalEventDefinition)
            {
                editor = new ConditionalEventDefinitionControl();
            }
            else if (definition is ErrorEventDefinition)
            {
                editor = new ErrorEventDefinitionControl();
            }
            else if (definition is EscalationEventDefinition)
            {
                editor = new EscalationEventDefinitionControl();
            }
            else if (definition is LinkEventDefinition)
            {
                editor = new LinkEventDefinitionControl();
            }
            else if (definition is MessageEventDefinition)
            {
                editor = new MessageEventDefinitionControl();
            }
            else if (definition is SignalEventDefinition)
            {
                editor = new SignalEventDefinitionControl();
            }
            else if (definition is TimerEventDefinition)
            {
                editor = new TimerEventDefinitionControl();
            }
            if (editor != null)
            {
                Controls.Add(editor);
                // The editor keeps 8-pixel margins: with the designer client width of 374 it is
                // 358 wide. The form grows by the editor's height, and the minimum and maximum
                // heights are both pinned to that height, so only the width (200 to 4000) can
                // change.
                editor.Location = new Point(8, 8);
                editor.Width = ClientSize.Width - 16;
                Height += editor.Height;
                MinimumSize = new Size(200, Height);
                MaximumSize = new Size(4000, Height);
                editor.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right;
                // The definition is assigned before OwningEvent, so OnEventDefinitionSet runs
                // while OwningEvent is still unset. The cast throws if the definition's owner is
                // not a BpmnEvent.
                editor.EventDefinition = definition;
                editor.OwningEvent = (BpmnEvent)definition.Owner;
            }
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            // With no editor, Definition stays the original and AdditionalCommands stays null.
            if (editor != null)
            {
                // The field is passed by ref, so the editor's new list replaces it.
                definition = editor.GetEventDefinition(ref additionalCommands);
            }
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
        /// Both buttons set a DialogResult, so clicking either closes a modal form. OK's Click
        /// handler runs first and collects the editor's result.
        /// </summary>
        private void InitializeComponent()
        {
            cancelButton = new Button();
            okButton = new Button();
            SuspendLayout();
            // 
            // cancelButton
            // 
            cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            cancelButton.DialogResult = DialogResult.Cancel;
            cancelButton.Location = new Point(287, 14);
            cancelButton.Name = "cancelButton";
            cancelButton.Size = new Size(75, 23);
            cancelButton.TabIndex = 11;
            cancelButton.Text = "%%Buttons.Cancel";
            cancelButton.UseVisualStyleBackColor = true;
            // 
            // okButton
            // 
            okButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            okButton.DialogResult = DialogResult.OK;
            okButton.Location = new Point(206, 14);
            okButton.Name = "okButton";
            okButton.Size = new Size(75, 23);
            okButton.TabIndex = 12;
            okButton.Text = "%%Buttons.OK";
            okButton.UseVisualStyleBackColor = true;
            okButton.Click += new EventHandler(okButton_Click);
            // 
            // EventTriggerDefinitionForm
            // 
            AutoScaleMode = AutoScaleMode.None;
            ClientSize = new Size(374, 49);
            Controls.Add(cancelButton);
            Controls.Add(okButton);
            Location = new Point(0, 0);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "EventTriggerDefinitionForm";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "EventTriggerDefinitionForm";
            ResumeLayout(false);
        }
    }
}
