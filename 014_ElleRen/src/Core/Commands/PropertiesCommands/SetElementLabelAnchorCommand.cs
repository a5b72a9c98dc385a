/*
 * Switches an ElementLabel's anchor type as an undoable step. Execute, undo and redo each save
 * Position first, change AnchorType, then write the saved Position back, so the label reports the
 * same position after the switch.
 */
using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.Labels;

namespace ElleRen.Core.Commands.PropertiesCommands;

public class SetElementLabelAnchorCommand : ChangeTrackedCommand
{
    private LabelAnchorType oldAnchor;
    private LabelAnchorType newAnchor;
    public ElementLabel Label { get; }

    /// <summary>
    /// Change tracking is registered on the label's owner rather than the label itself, and a null
    /// label fails here when Owner is read.
    /// </summary>
    public SetElementLabelAnchorCommand(ElementLabel label, LabelAnchorType anchor) : base(label.Owner)
    {
        Label = label;
        newAnchor = anchor;
    }

    protected override void SpecificExecute()
    {
        var position = Label.Position;
        oldAnchor = Label.AnchorType;
        Label.AnchorType = newAnchor;
        Label.Position = position;
    }

    protected override void SpecificUndo()
    {
        var position = Label.Position;
        Label.AnchorType = oldAnchor;
        Label.Position = position;
    }

    protected override void SpecificRedo()
    {
        var position = Label.Position;
        Label.AnchorType = newAnchor;
        Label.Position = position;
    }
}
