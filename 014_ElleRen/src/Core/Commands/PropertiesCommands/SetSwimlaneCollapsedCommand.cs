/*
 * Sets an IConcreteSwimlane's IsCollapsed flag as a plain undoable Command, with the same
 * structure as the close-border command. The swimlane lives only in Parameter and is cast back on
 * every access.
 */
using GarreTix.Common.Commands;
using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.Diagrams;

namespace ElleRen.Core.Commands.PropertiesCommands
{
    public class SetSwimlaneCollapsedCommand : Command
    {
        #region Members

        private bool oldCollapsed;
        private bool newCollapsed;

        #endregion

        #region Properties

        /// <summary>
        /// If Parameter is not an IConcreteSwimlane, the cast gives null, and Execute and Undo
        /// throw on the first property access.
        /// </summary>
        private IConcreteSwimlane Swimlane => Parameter as IConcreteSwimlane;

        #endregion

        #region Construction and Destruction

        public SetSwimlaneCollapsedCommand(IConcreteSwimlane swimlane, bool collapsed) : base(swimlane)
        {
            newCollapsed = collapsed;
        }

        #endregion

        #region Overridden Methods

        public override Command Execute()
        {
            oldCollapsed = Swimlane.IsCollapsed;
            Swimlane.IsCollapsed = newCollapsed;
            return this;
        }

        public override void Undo()
        {
            Swimlane.IsCollapsed = oldCollapsed;
        }

        public override void Redo()
        {
            Execute();
        }

        #endregion
    }
}
