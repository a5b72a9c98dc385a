using System.Collections.Generic;
using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.Bpmn;

namespace ElleRen.Core.Commands.PropertiesCommands
{
    /// <summary>
    /// Sets the participants of a sub-choreography and the one that initiates it; undo puts back both
    /// values read when the command ran.
    /// </summary>
    public class SetChoreographyParticipantsCommand : SetPropertyCommand<BpmnChoreographySubProcess, (List<BpmnParticipant>, BpmnParticipant)>
    {
        public SetChoreographyParticipantsCommand(BpmnChoreographySubProcess item, List<BpmnParticipant> participants, BpmnParticipant initiating)
            : base(item, (participants, initiating))
        {
        }

        protected override (List<BpmnParticipant>, BpmnParticipant) Value
        {
            get { return (Item.Participants, Item.Initiating); }
            set
            {
                Item.Participants = value.Item1;
                Item.Initiating = value.Item2;
            }
        }
    }
}
