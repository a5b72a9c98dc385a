/*
 * Sets an IConcreteSwimlane's IsClosed flag as a plain undoable Command. The swimlane is passed to
 * the base constructor and recovered from Parameter by an as cast, so no field of its own holds
 * it.
 */
using GarreTix.Common.Commands;
using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.Diagrams;

namespace ElleRen.Core.Commands.PropertiesCommands
{
    public class SetSwimlaneCloseBorderCommand : Command
    {
        #region Members

        private bool oldClosed;
        private bool newClosed;

        #endregion

        #region Properties

        private IConcreteSwimlane Swimlane => Parameter as IConcreteSwimlane;

        #endregion

        #region Construction and Destruction

        public SetSwimlaneCloseBorderCommand(IConcreteSwimlane swimlane, bool setClosed) : base(swimlane)
        {
            newClosed = setClosed;
        }

        #endregion

        #region Overridden Methods

        public override Command Execute()
        {
            oldClosed = Swimlane.IsClosed;
            Swimlane.IsClosed = newClosed;
            return this;
        }

        public override void Undo()
        {
            Swimlane.IsClosed = oldClosed;
        }

        public override void Redo()
        {
            // Execute re-reads IsClosed before writing, so after an undo oldClosed is captured
            // again as the restored value.
            Execute();
        }

        #endregion
    }
}
