/*
 * Gives a choreography task a new participant list and initiator, and keeps the old ones for undo.
 * The constructor builds the new list from the non-null participants. Execute saves the task's
 * current list and initiator before it calls redo, so undo only has values to restore after an
 * execute has run. Each redo hands the task a fresh copy of the list.
 */
using System.Collections.Generic;
using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.Bpmn;

namespace ElleRen.Core.Commands.PropertiesCommands
{
    /// <summary>
    /// Sets the two participants of a choreography task (a missing one is left out) and the one
    /// that initiates it; undo puts back the participants and initiator read when the command ran.
    /// </summary>
    public class SetChoreographyTaskParticipantsCommand : ChangeTrackedCommand
    {
        private readonly BpmnChoreographyTask task;
        /// <summary>
        /// A list of one or none is possible. For example, (A, null) gives [A] and (null, null)
        /// gives an empty list.
        /// </summary>
        private readonly List<BpmnParticipant> newParticipants = new List<BpmnParticipant>();
        private readonly BpmnParticipant newInitiating;
        private List<BpmnParticipant> oldParticipants;
        private BpmnParticipant oldInitiating;

        public BpmnChoreographyTask Task
        {
            get { return task; }
        }

        public SetChoreographyTaskParticipantsCommand(BpmnChoreographyTask task, BpmnParticipant participant1, BpmnParticipant participant2, BpmnParticipant initiating)
            : base(task)
        {
            this.task = task;
            if (participant1 != null)
                newParticipants.Add(participant1);
            if (participant2 != null)
                newParticipants.Add(participant2);
            // The initiator is stored as given, even when it is null, and it is not checked
            // against the participant list.
            newInitiating = initiating;
        }

        protected override void SpecificExecute()
        {
            // The object the getter returns is kept as it is, and undo assigns that same object
            // back.
            oldParticipants = task.Participants;
            oldInitiating = task.Initiating;
            SpecificRedo();
        }

        protected override void SpecificUndo()
        {
            task.Participants = oldParticipants;
            task.Initiating = oldInitiating;
        }

        protected override void SpecificRedo()
        {
            // A new list keeps the task from holding newParticipants itself, so every redo applies
            // the same participants.
            task.Participants = new List<BpmnParticipant>(newParticipants);
            task.Initiating = newInitiating;
        }
    }
}
