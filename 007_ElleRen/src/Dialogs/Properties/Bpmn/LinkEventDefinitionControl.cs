/*
 * Edits the name of a link event definition. Loading copies the name only when the definition is a
 * LinkEventDefinition. GetEventDefinition builds a new definition for OwningEvent from the text
 * box and leaves commands untouched.
 */
using ElleRen.Core.DiagramItems.Bpmn.EventDefinitions;

using GarreTix.Common.Commands;
using System.Collections.Generic;

namespace ElleRen.Dialogs.Properties.Bpmn;
public partial class LinkEventDefinitionControl : EventTriggerDefinitionControl
{
  public LinkEventDefinitionControl()
  {
    InitializeComponent();
  }

  protected override void OnEventDefinitionSet(EventDefinition eventDefinition)
  {
    if (eventDefinition is LinkEventDefinition)
    {
      LinkEventDefinition linkEventDefinition = (LinkEventDefinition)eventDefinition;
      nameTextBox.Text = linkEventDefinition.Name;
    }
  }

  public override EventDefinition GetEventDefinition(ref List<Command> commands)
  {
    var result = new LinkEventDefinition(OwningEvent);

    result.Name = nameTextBox.Text;

    return result;
  }
}
