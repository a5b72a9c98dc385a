/*
 * Sets a diagram's Locked flag as an undoable step. SpecificExecute saves the prior value so that
 * SpecificUndo can restore it.
 */
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands.PropertiesCommands
{
    public class SetDiagramLockedCommand : Commands.BaseCommands.ChangeTrackedCommand
    {
        /// <summary>
        /// Captured when the command runs rather than when it is built, so it reflects the
        /// diagram's state at execute time.
        /// </summary>
        private bool oldLocked;
        private bool newLocked;
        private Diagram diagram;
        public Diagram Diagram
        {
            get { return diagram; }
        }

        public SetDiagramLockedCommand(Diagram diagram, bool locked)
            : base(diagram)
        {
            this.diagram = diagram;
            newLocked = locked;
        }

        protected override void SpecificExecute()
        {
            oldLocked = Diagram.Locked;
            Diagram.Locked = newLocked;
        }

        protected override void SpecificUndo()
        {
            Diagram.Locked = oldLocked;
        }

        protected override void SpecificRedo()
        {
            Execute();
        }
    }
}
