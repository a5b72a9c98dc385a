/*
 * Changes a UmlObjectFlow's guard text undoably. It has the same shape as the control flow guard
 * command, but the flow is exposed only through a private property.
 */
using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.Diagrams;

namespace ElleRen.Core.Commands.PropertiesCommands
{
    public class SetObjectFlowCommand : ChangeTrackedCommand
    {
        #region Members

        private string oldGuard;
        private string newGuard;
        private UmlObjectFlow objectFlow;

        #endregion

        #region Properties

        private UmlObjectFlow ObjectFlow => objectFlow;

        #endregion

        #region Construction and Destruction

        public SetObjectFlowCommand(UmlObjectFlow objectFlow, string guard) : base(objectFlow)
        {
            this.objectFlow = objectFlow;
            newGuard = guard;
        }

        #endregion

        #region Overridden Methods

        protected override void SpecificExecute()
        {
            oldGuard = ObjectFlow.Guard;
            ObjectFlow.Guard = newGuard;
        }

        protected override void SpecificUndo()
        {
            ObjectFlow.Guard = oldGuard;
        }

        protected override void SpecificRedo()
        {
            // Redo goes through SpecificExecute again and re-reads oldGuard from the flow. After
            // an undo, that read gives back the original guard, so a further undo still restores
            // it.
            SpecificExecute();
        }

        #endregion
    }
}
