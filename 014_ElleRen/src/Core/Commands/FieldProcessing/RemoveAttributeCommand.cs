/*
 * Removes an attribute from the element that owns it and keeps its index, so undo can reinsert it
 * at the same place. Redo runs execute again, which reads the index afresh. The owner's layout is
 * refreshed only when the owner is a model element.
 */
using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands.FieldProcessing;

/// <summary>Removes an attribute from its element; undo puts it back where it stood.</summary>
public class RemoveAttributeCommand : ChangeTrackedCommand
{
    private readonly IElementWithAttributes owner;
    private readonly AttributeField attribute;
    private int attributeIndex;

    public AttributeField Attribute { get { return attribute; } }

    public RemoveAttributeCommand(AttributeField attribute) : base(attribute)
    {
        this.attribute = attribute;
        // Read at construction, before the removal, and kept for undo and redo.
        owner = attribute.Owner;
    }

    protected override void SpecificExecute()
    {
        attributeIndex = owner.GetIndexOf(attribute);
        owner.RemoveAttribute(attribute);
        (owner as IModelElement)?.InvalidateLayoutOfAllInstances();
    }

    protected override void SpecificUndo()
    {
        // Reinserts at the index saved by the last execute.
        owner.InsertAttribute(attributeIndex, attribute);
        (owner as IModelElement)?.InvalidateLayoutOfAllInstances();
    }

    protected override void SpecificRedo()
    {
        SpecificExecute();
    }
}
