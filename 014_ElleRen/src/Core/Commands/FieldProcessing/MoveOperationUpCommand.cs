/*
 * Moves an operation one place up in its owner's list as an undoable step: execute records its
 * index and, unless it is already first, reinserts it one slot lower; undo puts it back at the
 * recorded index, and redo reruns execute. Layout of the owner's instances is invalidated after
 * each change.
 */
using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands.FieldProcessing;

public class MoveOperationUpCommand : ChangeTrackedCommand
{
    private OperationField operation;
    private int savedIndex;

    public OperationField Operation { get { return operation; } }

    public MoveOperationUpCommand(OperationField operation) : base(operation)
    {
        this.operation = operation;
    }

    protected override void SpecificExecute()
    {
        if (Operation.Owner != null)
        {
            IElementWithOperations owner = Operation.Owner;
            int index = owner.GetIndexOf(Operation);
            savedIndex = index;
            // Index 0 is left as is; e.g. index 3 becomes 2, and undo moves it back to 3.
            if (index > 0)
            {
                owner.RemoveOperation(Operation);
                owner.InsertOperation(index - 1, Operation);
            }
            InvalidateLayout(owner);
        }
    }

    private void InvalidateLayout(IElementWithOperations owner)
    {
        if (owner != null && owner is ModelElement)
        {
            ((IModelElement)owner).InvalidateLayoutOfAllInstances();
        }
    }

    protected override void SpecificUndo()
    {
        if (Operation.Owner != null)
        {
            IElementWithOperations owner = Operation.Owner;
            owner.RemoveOperation(Operation);
            owner.InsertOperation(savedIndex, Operation);
            InvalidateLayout(owner);
        }
    }

    protected override void SpecificRedo()
    {
        SpecificExecute();
    }
}
