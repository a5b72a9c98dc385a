using System.Windows.Forms;
using GarreTix.Common.Commands;
using ElleRen.Core.Commands.Bpmn;
using ElleRen.Core.DiagramItems.Bpmn;

namespace ElleRen.Dialogs.Properties.Bpmn
{
    /// <summary>
    /// Editor of the tasks whose only own property is their implementation: business rule tasks
    /// (the rule engine) and, through UserTaskControl, user tasks.
    /// </summary>
    public class BusinessRuleTaskControl : UserControl, ITaskDefinitionControl
    {
        private readonly TextBox implementationTextBox = new TextBox { Name = "implementationTextBox", Location = new System.Drawing.Point(133, 3), Width = 242 };
        private BpmnTask task;

        public BusinessRuleTaskControl(TaskDefinitionControl parentEditor)
        {
            implementationTextBox.TextChanged += (sender, e) => parentEditor.FieldValueChanged();
            Controls.Add(new Label { Name = "implementationLabel", Text = "##Implementation", AutoSize = true, Location = new System.Drawing.Point(0, 6) });
            Controls.Add(implementationTextBox);
            Size = new System.Drawing.Size(378, 30);
        }

        public BpmnTask Task
        {
            get { return task; }
            set
            {
                task = value;
                if (task != null) implementationTextBox.Text = task.Implementation;
            }
        }

        public Command GetSaveCommand(BpmnTask task)
        {
            return new SetTaskImplementationCommand(task, implementationTextBox.Text);
        }
    }
}
