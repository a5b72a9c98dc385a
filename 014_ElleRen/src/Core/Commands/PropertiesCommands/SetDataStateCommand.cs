/*
 * Swaps the data state of a data element through the change-tracked hooks. Execute reads the
 * current state into oldState, then applies the new state through redo. Undo writes the saved
 * state back.
 */
using ElleRen.Core.ChangeTracking;
using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.Bpmn;

namespace ElleRen.Core.Commands.PropertiesCommands
{
    /// <summary>
    /// Sets the data state of a data element; undo puts back the state read when the command ran.
    /// </summary>
    public class SetDataStateCommand : ChangeTrackedCommand
    {
        private readonly IBpmnElementWithDataState item;
        private readonly BpmnDataState newState;
        private BpmnDataState oldState;

        public IBpmnElementWithDataState Item
        {
            get { return item; }
        }

        public SetDataStateCommand(IBpmnElementWithDataState item, BpmnDataState state)
            : base(item as IChangeTrackable)
        {
            this.item = item;
            newState = state;
        }

        protected override void SpecificExecute()
        {
            oldState = item.State;
            SpecificRedo();
        }

        protected override void SpecificUndo()
        {
            item.State = oldState;
        }

        protected override void SpecificRedo()
        {
            item.State = newState;
        }
    }
}
