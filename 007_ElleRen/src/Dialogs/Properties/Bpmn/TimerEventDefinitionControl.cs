/*
 * Edits a timer event definition's date, duration and cycle as three free-text fields.
 * OnEventDefinitionSet copies those values in from a timer definition. GetEventDefinition builds a
 * fresh timer definition for OwningEvent from the current text and adds nothing to the commands
 * list.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GarreTix.Common.Commands;
using GarreTix.Controls.ThemedControls;
using ElleRen.Core.DiagramItems.Bpmn.EventDefinitions;

namespace ElleRen.Dialogs.Properties.Bpmn
{
    public class TimerEventDefinitionControl : EventTriggerDefinitionControl
    {
        private Label timeDateLabel;
        private GarreTix.Controls.ThemedControls.ThemedTextBox timeDateTextBox;
        private GarreTix.Controls.ThemedControls.ThemedTextBox timeDurationTextBox;
        private Label timeDurationLabel;
        private GarreTix.Controls.ThemedControls.ThemedTextBox timeCycleTextBox;
        private Label label2;
        private IContainer components = null;

        public TimerEventDefinitionControl()
        {
            InitializeComponent();
        }

        protected override void OnEventDefinitionSet(EventDefinition eventDefinition)
        {
            // Definitions of any other kind leave the text boxes unchanged.
            if (eventDefinition is TimerEventDefinition)
            {
                TimerEventDefinition timer = (TimerEventDefinition)eventDefinition;
                timeDateTextBox.Text = timer.TimeDate;
                timeCycleTextBox.Text = timer.TimeCycle;
                timeDurationTextBox.Text = timer.TimeDuration;
            }
        }

        public override EventDefinition GetEventDefinition(ref List<Command> commands)
        {
            // A new definition object is built on each call instead of changing the loaded one.
            // The text is stored as typed, with no parsing or validation.
            TimerEventDefinition def = new TimerEventDefinition(OwningEvent);
            def.TimeDate = timeDateTextBox.Text;
            def.TimeCycle = timeCycleTextBox.Text;
            def.TimeDuration = timeDurationTextBox.Text;

            return def;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            timeDateLabel = new Label();
            timeDateTextBox = new ThemedTextBox();
            timeDurationTextBox = new ThemedTextBox();
            timeDurationLabel = new Label();
            timeCycleTextBox = new ThemedTextBox();
            label2 = new Label();
            SuspendLayout();
            // 
            // timeDateLabel
            // 
            timeDateLabel.AutoSize = true;
            timeDateLabel.Location = new Point(0, 6);
            timeDateLabel.Name = "timeDateLabel";
            timeDateLabel.Size = new Size(67, 13);
            timeDateLabel.TabIndex = 0;
            timeDateLabel.Text = "##TimeDate";
            // 
            // timeDateTextBox
            // 
            timeDateTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            timeDateTextBox.Location = new Point(118, 3);
            timeDateTextBox.Name = "timeDateTextBox";
            timeDateTextBox.Size = new Size(238, 20);
            timeDateTextBox.TabIndex = 1;
            // 
            // timeDurationTextBox
            // 
            timeDurationTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            timeDurationTextBox.Location = new Point(118, 29);
            timeDurationTextBox.Name = "timeDurationTextBox";
            timeDurationTextBox.Size = new Size(238, 20);
            timeDurationTextBox.TabIndex = 3;
            // 
            // timeDurationLabel
            // 
            timeDurationLabel.AutoSize = true;
            timeDurationLabel.Location = new Point(0, 32);
            timeDurationLabel.Name = "timeDurationLabel";
            timeDurationLabel.Size = new Size(84, 13);
            timeDurationLabel.TabIndex = 2;
            timeDurationLabel.Text = "##TimeDuration";
            // 
            // timeCycleTextBox
            // 
            timeCycleTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            timeCycleTextBox.Location = new Point(118, 55);
            timeCycleTextBox.Name = "timeCycleTextBox";
            timeCycleTextBox.Size = new Size(238, 20);
            timeCycleTextBox.TabIndex = 5;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new Point(0, 58);
            label2.Name = "label2";
            label2.Size = new Size(70, 13);
            label2.TabIndex = 4;
            label2.Text = "##TimeCycle";
            // 
            // TimerEventDefinitionControl
            // 
            AutoScaleMode = AutoScaleMode.None;
            AutoScroll = true;
            Controls.Add(timeCycleTextBox);
            Controls.Add(label2);
            Controls.Add(timeDurationTextBox);
            Controls.Add(timeDurationLabel);
            Controls.Add(timeDateTextBox);
            Controls.Add(timeDateLabel);
            Name = "TimerEventDefinitionControl";
            Size = new Size(359, 96);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
