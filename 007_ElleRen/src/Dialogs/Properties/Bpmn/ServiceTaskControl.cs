/*
 * Extends the business rule task editor with reference boxes for the task's operation and, in the
 * send task variant, its message. Both boxes sit above the inherited implementation row, which is
 * why top 61 is passed to the base. LoadTask fills the base row first and then the references.
 * GetSaveCommand gathers the references' confirm commands, the base command and the reference
 * setters into one CombinedCommand.
 */
using System.Collections.Generic;
using GarreTix.Common.Commands;
using ElleRen.Controls.ReferencePicker;
using ElleRen.Core.Commands.Bpmn;
using ElleRen.Core.DiagramItems.Bpmn;

namespace ElleRen.Dialogs.Properties.Bpmn
{
    /// <summary>
    /// Editor of a service task: the operation it calls, and its implementation; a send task's
    /// editor adds the message it sends.
    /// </summary>
    public class ServiceTaskControl : BusinessRuleTaskControl
    {
        /// <summary>
        /// The operation row sits at y 32 and the message row at y 3 when it exists; a plain
        /// service task leaves the top row empty.
        /// </summary>
        private readonly ElementReferenceBox operationReferenceBox = new ElementReferenceBox { Name = "operationReferenceBox", Label = "##Operation", Location = new System.Drawing.Point(3, 32), Width = 372, ReferenceBoxOffset = 130 };
        private readonly ElementReferenceBox messageReferenceBox;

        public ServiceTaskControl(TaskDefinitionControl parentEditor) : this(parentEditor, false)
        {
        }

        /// <summary>
        /// Top 61 places the implementation row below both reference rows and makes the control 88
        /// high (61 + 27).
        /// </summary>
        protected ServiceTaskControl(TaskDefinitionControl parentEditor, bool withMessage) : base(parentEditor, 61)
        {
            operationReferenceBox.NewElementType = typeof(BpmnOperation);
            operationReferenceBox.Filter = x => x is BpmnOperation;
            Controls.Add(operationReferenceBox);
            // For a plain service task messageReferenceBox stays null, which the null checks in
            // LoadTask and GetSaveCommand rely on.
            if (!withMessage) return;
            messageReferenceBox = new ElementReferenceBox { Name = "messageReferenceBox", Label = "##Message", Location = new System.Drawing.Point(3, 3), Width = 372, ReferenceBoxOffset = 130 };
            messageReferenceBox.NewElementType = typeof(BpmnMessage);
            messageReferenceBox.Filter = x => x is BpmnMessage;
            Controls.Add(messageReferenceBox);
        }

        protected override void LoadTask(BpmnTask task)
        {
            base.LoadTask(task);
            operationReferenceBox.SelectedReference = task.Operation;
            if (messageReferenceBox != null) messageReferenceBox.SelectedReference = task.Message;
        }

        public override Command GetSaveCommand(BpmnTask task)
        {
            List<Command> commands = new List<Command>();
            // Confirm results, when not null, are placed in the list ahead of the commands that
            // store the selected references.
            Command confirmCommand = messageReferenceBox?.Confirm();
            if (confirmCommand != null) commands.Add(confirmCommand);
            confirmCommand = operationReferenceBox.Confirm();
            if (confirmCommand != null) commands.Add(confirmCommand);
            commands.Add(base.GetSaveCommand(task));
            // The as-cast turns a reference that is not a BpmnOperation into null.
            commands.Add(new SetTaskOperationCommand(task, operationReferenceBox.SelectedReference as BpmnOperation));
            if (messageReferenceBox != null) commands.Add(new SetTaskMessageCommand(task, messageReferenceBox.SelectedReference as BpmnMessage));
            // The command's name depends only on whether the message box exists.
            return new CombinedCommand(messageReferenceBox != null ? "SetSendTask" : "SetServiceTask", commands);
        }
    }
}
