/*
 * Applies a new UML visibility to an item as an undoable command, reading the prior visibility at
 * execute time so that undo can put it back and redo can apply the target again.
 */
using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems;
using ElleRen.Types;

namespace ElleRen.Core.Commands.FieldProcessing;

public class SetVisibilityCommand : ChangeTrackedCommand
{
    private VisibilityType oldVisibility;
    private readonly VisibilityType newVisibility;
    private readonly IUmlVisible item;

    public IUmlVisible Item => item;

    public SetVisibilityCommand(IUmlVisible item, VisibilityType visibility)
        : base(item as ElleRen.Core.ChangeTracking.IChangeTrackable)
    {
        this.item = item;
        this.newVisibility = visibility;
    }

    protected override void SpecificExecute()
    {
        this.oldVisibility = this.Item.Visibility;
        this.Item.Visibility = this.newVisibility;
    }

    protected override void SpecificUndo()
    {
        this.Item.Visibility = this.oldVisibility;
    }

    protected override void SpecificRedo()
    {
        this.Item.Visibility = this.newVisibility;
    }
}
