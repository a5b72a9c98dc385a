/*
 * Edits the message and operation references of a message event definition through two reference
 * boxes. Loading points each box at the owner's project, restricts it to one element type and
 * selects the current reference. GetEventDefinition collects each box's Confirm command and builds
 * a new definition from the selections.
 */
using ElleRen.Core.DiagramItems.Bpmn.EventDefinitions;

using ElleRen.Core.DiagramItems.Bpmn;
using GarreTix.Common.Commands;
using System.Collections.Generic;

namespace ElleRen.Dialogs.Properties.Bpmn;
public partial class MessageEventDefinitionControl : EventTriggerDefinitionControl
{
  public MessageEventDefinitionControl()
  {
    InitializeComponent();
  }

  protected override void OnEventDefinitionSet(EventDefinition eventDefinition)
  {
    if (eventDefinition is MessageEventDefinition)
    {
      MessageEventDefinition conditionalEventDefinition = (MessageEventDefinition)eventDefinition;

      messageReferenceBox.Project = eventDefinition.Owner.Project;
      messageReferenceBox.NewElementType = typeof(BpmnMessage);
      messageReferenceBox.Filter = x => x is BpmnMessage;
      messageReferenceBox.SelectedReference = conditionalEventDefinition.Message;

      operationReferenceBox.Project = eventDefinition.Owner.Project;
      operationReferenceBox.NewElementType = typeof(BpmnOperation);
      operationReferenceBox.Filter = x => x is BpmnOperation;
      operationReferenceBox.SelectedReference = conditionalEventDefinition.Operation;
    }
  }

  public override EventDefinition GetEventDefinition(ref List<Command> commands)
  {
    // Assigns a new list through ref, so the caller's variable ends up holding only the two
    // Confirm commands.
    commands = new List<Command>();
    var result = new MessageEventDefinition(OwningEvent);

    commands.Add(messageReferenceBox.Confirm());
    // The as cast yields null when nothing is selected or when the selection is not a BpmnMessage.
    result.Message = messageReferenceBox.SelectedReference as BpmnMessage;

    commands.Add(operationReferenceBox.Confirm());
    result.Operation = operationReferenceBox.SelectedReference as BpmnOperation;

    return result;
  }
}
