using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Presentation;
using ElleRen.Core.DiagramItems.Presentation;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Diagramming.Tools.Catalogs;

/// <summary>
///     Contains a predefined set of tools for the Presentation diagram.
/// </summary>
public class PresentationToolCatalog : ToolCatalog
{
    /// <summary>
    ///     Identifies the diagram view tool.
    /// </summary>
    public static readonly ToolDefinition DiagramViewTool = new(
        Default,
        "Presentation.DiagramView",
        ToolType.Box,
        x => new DiagramViewTool(x, DiagramViewTool, new()),
        typeof(ConcretePresentationDiagramView),
        1000
    );
}
