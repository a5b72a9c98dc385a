using ElleRen.Core.ChangeTracking;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands.ChangeTracking
{
    /// <summary>
    /// Accepts the tracked changes of an element: a removed element is removed for good (through
    /// the element's own command), any other takes its present state as the state later changes are
    /// shown against. Undo gives back the former state and tracking mark.
    /// </summary>
    public class AcceptChangesCommand : Command
    {
        private GarreTix.Common.Commands.Command removingCommand;
        private ModelElementBase element;
        private ModelElementBase oldPreviousState;
        private ChangeTrackingState oldState;

        public IChangeTrackingPrincipal Principal
        {
            get { return (IChangeTrackingPrincipal)Parameter; }
        }

        public AcceptChangesCommand(IChangeTrackingPrincipal principal)
            : base(principal)
        {
        }

        public override Command Execute()
        {
            element = (Principal as IModelElement)?.Base ?? Principal as ModelElementBase;
            if (element != null)
            {
                oldPreviousState = element.PreviousState;
                oldState = element.ChangeTrackingState;
            }

            if (element != null && oldState == ChangeTrackingState.Removed)
            {
                removingCommand = Principal.AcceptRemoving();
                removingCommand?.Execute();
            }
            else
            {
                ChangeTrackingHelper.SetPreviousState(Principal);
            }
            return this;
        }

        public override void Undo()
        {
            removingCommand?.Undo();
            if (element != null)
            {
                element.PreviousState = oldPreviousState;
                element.ChangeTrackingState = oldState;
            }
        }

        public override void Redo()
        {
            if (removingCommand != null)
                removingCommand.Redo();
            else
                ChangeTrackingHelper.SetPreviousState(Principal);
        }
    }
}
