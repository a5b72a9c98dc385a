/*
 * Changes the guard text of a UmlControlFlow undoably. The new guard comes from the constructor,
 * and the old one is read from the flow each time the guard is applied.
 */
using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.Diagrams;

namespace ElleRen.Core.Commands.PropertiesCommands
{
    public class SetControlFlowCommand : ChangeTrackedCommand
    {
        #region Members  

        private string oldGuard;
        private string newGuard;
        private UmlControlFlow controlFlow;

        #endregion

        #region Properties  

        public UmlControlFlow ControlFlow => controlFlow;

        #endregion

        #region Construction and Destruction  

        public SetControlFlowCommand(UmlControlFlow controlFlow, string guard) : base(controlFlow)
        {
            this.controlFlow = controlFlow;
            newGuard = guard;
        }

        #endregion

        #region Overriden Methods  

        protected override void SpecificExecute()
        {
            oldGuard = ControlFlow.Guard;
            ControlFlow.Guard = newGuard;
        }

        protected override void SpecificUndo()
        {
            ControlFlow.Guard = oldGuard;
        }

        protected override void SpecificRedo()
        {
            // Redo reruns execute, so oldGuard is read again. After an undo it equals the guard
            // restored there, which keeps the old and new values paired for the next undo.
            SpecificExecute();
        }

        #endregion
    }
}
