/*
 * Sets the loop type of either a choreography task or a sub-choreography, whichever the chosen
 * constructor was given. The private LoopType property hides which of the two it is, so execute,
 * undo and redo each only read or write that property.
 */
using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.Bpmn;

namespace ElleRen.Core.Commands.PropertiesCommands
{
    /// <summary>
    /// Sets the loop type of a choreography task or of a sub-choreography; undo puts back the
    /// loop type read when the command ran.
    /// </summary>
    public class SetChoreographyLoopTypeCommand : ChangeTrackedCommand
    {
        private readonly BpmnChoreographyTask task;
        private readonly BpmnChoreographySubProcess subChoreography;
        private readonly ChoreographyLoopType newLoopType;
        /// <summary>
        /// Not readonly because it is filled on execute, so undo restores the loop type the item
        /// had when the command ran, not when it was built.
        /// </summary>
        private ChoreographyLoopType oldLoopType;

        public SetChoreographyLoopTypeCommand(BpmnChoreographyTask task, ChoreographyLoopType loopType)
            : base(task)
        {
            this.task = task;
            newLoopType = loopType;
        }

        public SetChoreographyLoopTypeCommand(BpmnChoreographySubProcess subChoreography, ChoreographyLoopType loopType)
            : base(subChoreography)
        {
            this.subChoreography = subChoreography;
            newLoopType = loopType;
        }

        private ChoreographyLoopType LoopType
        {
            // Each constructor sets only one of the two fields; a null task sends reads and writes
            // to the sub-choreography.
            get { return task != null ? task.LoopType : subChoreography.LoopType; }
            set
            {
                if (task != null)
                    task.LoopType = value;
                else
                    subChoreography.LoopType = value;
            }
        }

        protected override void SpecificExecute()
        {
            oldLoopType = LoopType;
            LoopType = newLoopType;
        }

        protected override void SpecificUndo()
        {
            LoopType = oldLoopType;
        }

        protected override void SpecificRedo()
        {
            LoopType = newLoopType;
        }
    }
}
