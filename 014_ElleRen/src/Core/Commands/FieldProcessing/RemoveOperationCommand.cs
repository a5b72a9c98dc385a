/*
 * Removes an operation from the element that owns it and saves its index, so undo can reinsert it
 * at the same place. Redo runs execute again, which reads the index afresh.
 */
using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands.FieldProcessing;

/// <summary>Removes an operation from its element; undo puts it back where it stood.</summary>
public class RemoveOperationCommand : ChangeTrackedCommand
{
    private readonly IElementWithOperations owner;
    private readonly OperationField operation;
    private int operationIndex;

    public OperationField Operation { get { return operation; } }

    public RemoveOperationCommand(OperationField operation) : base(operation)
    {
        this.operation = operation;
        // Read at construction, before the removal, and kept for undo and redo.
        owner = operation.Owner;
    }

    protected override void SpecificExecute()
    {
        operationIndex = owner.GetIndexOf(operation);
        owner.RemoveOperation(operation);
        (owner as IModelElement)?.InvalidateLayoutOfAllInstances();
    }

    protected override void SpecificUndo()
    {
        // The owner's layout is refreshed only when the owner is a model element.
        owner.InsertOperation(operationIndex, operation);
        (owner as IModelElement)?.InvalidateLayoutOfAllInstances();
    }

    protected override void SpecificRedo()
    {
        SpecificExecute();
    }
}
