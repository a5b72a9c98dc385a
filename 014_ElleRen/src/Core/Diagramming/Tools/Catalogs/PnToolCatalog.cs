using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.PetriNet;
using ElleRen.Core.DiagramItems.PetriNet;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Diagramming.Tools.Catalogs;

/// <summary>
///     Contains a predefined set of tools for Petri Net diagrams.
/// </summary>
public class PnToolCatalog : ToolCatalog
{
    /// <summary>
    ///     Identifies the place tool.
    /// </summary>
    public static readonly ToolDefinition PlaceTool = new(
        Default,
        "Pn.Place",
        ToolType.Box,
        x => new PlaceTool(x, PlaceTool, new()),
        typeof(ConcretePnPlace),
        1000
    );

    /// <summary>
    ///     Identifies the transition tool.
    /// </summary>
    public static readonly ToolDefinition TransitionTool = new(
        Default,
        "Pn.Transition",
        ToolType.Box,
        x => new TransitionTool(x, TransitionTool, new()),
        typeof(ConcretePnTransition),
        900
    );

    /// <summary>
    ///     Identifies the arc tool.
    /// </summary>
    public static readonly ToolDefinition ArcTool = new(
        Default,
        "Pn.Arc",
        ToolType.Relationship,
        x => new ArcTool(x, ArcTool, new()),
        typeof(ConcretePnArc),
        800
    );
}
