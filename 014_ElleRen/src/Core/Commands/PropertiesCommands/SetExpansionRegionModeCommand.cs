/*
 * Sets a UmlExpansionRegion's Mode undoably, keeping the requested UmlExpansionKind and the mode
 * it replaced.
 */
using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.DiagramItems.Uml;

namespace ElleRen.Core.Commands.PropertiesCommands;

public class SetExpansionRegionModeCommand : ChangeTrackedCommand
{
    private UmlExpansionRegion region;
    private UmlExpansionKind oldMode;
    private UmlExpansionKind newMode;

    public SetExpansionRegionModeCommand(UmlExpansionRegion region, UmlExpansionKind newMode) : base(region)
    {
        this.region = region;
        this.newMode = newMode;
    }

    #region Properties      

    private UmlExpansionRegion Region => region;

    #endregion

    #region Overridden Methods      

    protected override void SpecificExecute()
    {
        // The replaced mode is captured on execute, and redo does not capture it again, so every
        // undo after the first execute returns to this same value.
        oldMode = Region.Mode;
        Region.Mode = newMode;
    }

    protected override void SpecificUndo()
    {
        Region.Mode = oldMode;
    }

    protected override void SpecificRedo()
    {
        Region.Mode = newMode;
    }

    #endregion
}
