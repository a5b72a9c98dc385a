/*
 * Sets the CaptionType of a ConcreteUIObject undoably. It holds the requested type from
 * construction and captures the prior type when it executes.
 */
using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.UserInterface;

namespace ElleRen.Core.Commands.PropertiesCommands;

public class SetCaptionTypeCommand : ChangeTrackedCommand
{
    private ConcreteUIObject uiObject;
    private UICaptionType oldType;
    private UICaptionType newType;
    public ConcreteUIObject UIObject => uiObject;

    public SetCaptionTypeCommand(ConcreteUIObject alert, UICaptionType type) : base(alert)
    {
        uiObject = alert;
        newType = type;
    }

    protected override void SpecificExecute()
    {
        // Capturing here rather than in the constructor means undo returns exactly the caption
        // type in place when the change was applied.
        oldType = UIObject.CaptionType;
        UIObject.CaptionType = newType;
    }

    protected override void SpecificUndo()
    {
        UIObject.CaptionType = oldType;
    }

    protected override void SpecificRedo()
    {
        UIObject.CaptionType = newType;
    }
}
