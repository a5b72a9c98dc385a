using System.Collections.Generic;
using System.Windows.Forms;
using GarreTix.Common.Commands;
using ElleRen.Controls.ReferencePicker;
using ElleRen.Core.Commands.Bpmn;
using ElleRen.Core.DiagramItems.Bpmn;

namespace ElleRen.Dialogs.Properties.Bpmn
{
    /// <summary>
    /// Editor of a service task, and through the optional message box of a send task: the
    /// operation it calls and its implementation.
    /// </summary>
    public class ServiceTaskControl : UserControl, ITaskDefinitionControl
    {
        private readonly TaskDefinitionControl parentEditor;
        private readonly TextBox implementationTextBox = new TextBox { Name = "implementationTextBox", Location = new System.Drawing.Point(133, 61), Width = 242 };
        private readonly ElementReferenceBox operationReferenceBox = new ElementReferenceBox { Name = "operationReferenceBox", Label = "##Operation", Location = new System.Drawing.Point(3, 32), Width = 372, ReferenceBoxOffset = 130 };
        private readonly ElementReferenceBox messageReferenceBox;
        private BpmnTask task;

        public ServiceTaskControl(TaskDefinitionControl parentEditor) : this(parentEditor, false)
        {
        }

        protected ServiceTaskControl(TaskDefinitionControl parentEditor, bool withMessage)
        {
            this.parentEditor = parentEditor;
            operationReferenceBox.NewElementType = typeof(BpmnOperation);
            operationReferenceBox.Filter = x => x is BpmnOperation;
            if (withMessage)
            {
                messageReferenceBox = new ElementReferenceBox { Name = "messageReferenceBox", Label = "##Message", Location = new System.Drawing.Point(3, 3), Width = 372, ReferenceBoxOffset = 130 };
                messageReferenceBox.NewElementType = typeof(BpmnMessage);
                messageReferenceBox.Filter = x => x is BpmnMessage;
                Controls.Add(messageReferenceBox);
            }
            implementationTextBox.TextChanged += (sender, e) => parentEditor.FieldValueChanged();
            Controls.Add(operationReferenceBox);
            Controls.Add(new Label { Name = "implementationLabel", Text = "##Implementation", AutoSize = true, Location = new System.Drawing.Point(0, 64) });
            Controls.Add(implementationTextBox);
            Size = new System.Drawing.Size(378, 90);
        }

        public BpmnTask Task
        {
            get { return task; }
            set
            {
                task = value;
                if (task == null) return;
                implementationTextBox.Text = task.Implementation;
                operationReferenceBox.SelectedReference = task.Operation;
                if (messageReferenceBox != null) messageReferenceBox.SelectedReference = task.Message;
            }
        }

        public Command GetSaveCommand(BpmnTask task)
        {
            List<Command> commands = new List<Command>();
            Command confirmCommand = messageReferenceBox?.Confirm();
            if (confirmCommand != null) commands.Add(confirmCommand);
            confirmCommand = operationReferenceBox.Confirm();
            if (confirmCommand != null) commands.Add(confirmCommand);
            commands.Add(new SetTaskImplementationCommand(task, implementationTextBox.Text));
            commands.Add(new SetTaskOperationCommand(task, operationReferenceBox.SelectedReference as BpmnOperation));
            if (messageReferenceBox != null) commands.Add(new SetTaskMessageCommand(task, messageReferenceBox.SelectedReference as BpmnMessage));
            return new CombinedCommand(messageReferenceBox != null ? "SetSendTask" : "SetServiceTask", commands);
        }
    }
}
