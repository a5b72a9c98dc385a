/*
 * The up, down and remove subclasses fix the offset at -1, 1 and null, and this base does all the
 * work. Execute records the index, removes the parameter and reinserts it only for a move. Undo
 * mirrors that, so undoing a removal just reinserts at the recorded index.
 */
using System;
using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.UmlObjects;

namespace ElleRen.Core.Commands.FieldProcessing;

/// <summary>
/// Moves a template parameter of a class by an offset in its list, or takes it off the class when
/// there is no offset; undo puts it back at its former place.
/// </summary>
public class TemplateParameterPlaceCommand : ChangeTrackedCommand
{
    private readonly UmlClass owner;
    private readonly UmlTemplateParameter parameter;
    private readonly int? offset;
    private int index;

    public UmlTemplateParameter Parameter => parameter;

    protected TemplateParameterPlaceCommand(UmlTemplateParameter parameter, int? offset) : base(parameter.Owner)
    {
        this.parameter = parameter;
        this.offset = offset;
        owner = parameter.Owner;
    }

    protected override void SpecificExecute()
    {
        // The index is read before removal so that undo can reinsert at the same place; redo runs
        // execute again and records it anew.
        index = owner.GetIndexOf(parameter);
        owner.RemoveTemplateParameter(parameter);
        if (offset != null)
            owner.InsertTemplateParameter(Math.Max(0, Math.Min(owner.TemplateParameters.Count, index + offset.Value)), parameter);
        owner.InvalidateLayoutOfAllInstances();
    }

    protected override void SpecificUndo()
    {
        if (offset != null)
            owner.RemoveTemplateParameter(parameter);
        owner.InsertTemplateParameter(index, parameter);
        owner.InvalidateLayoutOfAllInstances();
    }

    protected override void SpecificRedo()
    {
        SpecificExecute();
    }
}

public class MoveTemplateParameterUpCommand : TemplateParameterPlaceCommand
{
    public MoveTemplateParameterUpCommand(UmlTemplateParameter parameter) : base(parameter, -1) { }
}

public class MoveTemplateParameterDownCommand : TemplateParameterPlaceCommand
{
    public MoveTemplateParameterDownCommand(UmlTemplateParameter parameter) : base(parameter, 1) { }
}

public class RemoveTemplateParameterCommand : TemplateParameterPlaceCommand
{
    public RemoveTemplateParameterCommand(UmlTemplateParameter parameter) : base(parameter, null) { }
}
