/*
 * Removes an attribute from its UML object and stores its index, so undo can reinsert it there.
 * Redo runs execute again, which reads the index afresh.
 */
using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.UmlObjects;

namespace ElleRen.Core.Commands.FieldProcessing;

/// <summary>
/// Takes an attribute value off its object; undo puts it back at its place.
/// </summary>
public class RemoveObjectAttributeCommand : ChangeTrackedCommand
{
    private readonly UmlObject owner;
    private readonly UmlObjectAttribute attribute;
    private int index;

    public UmlObjectAttribute Attribute => attribute;

    /// <summary>
    /// The owning object, not the attribute, goes to the base, and the owner is read here, before
    /// any removal, for use by undo.
    /// </summary>
    public RemoveObjectAttributeCommand(UmlObjectAttribute attribute) : base(attribute.Owner)
    {
        this.attribute = attribute;
        owner = attribute.Owner;
    }

    protected override void SpecificExecute()
    {
        index = owner.GetIndexOf(attribute);
        owner.RemoveAttribute(attribute);
        owner.InvalidateLayoutOfAllInstances();
    }

    protected override void SpecificUndo()
    {
        owner.InsertAttribute(index, attribute);
        owner.InvalidateLayoutOfAllInstances();
    }

    protected override void SpecificRedo()
    {
        SpecificExecute();
    }
}
