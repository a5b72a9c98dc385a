using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Drawing;
using ElleRen.Core.DiagramItems.Drawing;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Diagramming.Tools.Catalogs;

/// <summary>
///     Contains a predefined set of tools for quick diagrams.
/// </summary>
public class QuickDiagramToolCatalog : ToolCatalog
{
    /// <summary>
    ///     Identifies the tool for specifying a connector when adding a new connector.
    /// </summary>
    public static readonly ToolDefinition SpecificConnectorTool = new(
        Default,
        "QuickDiagram.SpecificConnector",
        ToolType.Relationship,
        x => new SpecificConnectorTool(x, SpecificConnectorTool,
            new()),
        typeof(ConcreteUniversalConnector),
        _ => false,
        900
    );

    /// <summary>
    ///     Identifies the tool for specifying a block when adding a new block.
    /// </summary>
    public static readonly ToolDefinition SpecificBlockTool = new(
        Default,
        "QuickDiagram.SpecificBlock",
        ToolType.Relationship,
        x => new SpecificBlockTool(x, SpecificBlockTool,
            new()),
        typeof(ConcreteUniversalBlock),
        _ => false,
        1000
    );

    /// <summary>
    ///     Identifies the tool for adding a connector based on the last selection made with the <see cref="SpecificConnectorTool" />.
    /// </summary>
    public static readonly ToolDefinition LastUsedConnectorTool = new(
        Default,
        "QuickDiagram.LastUsedConnector",
        ToolType.Relationship,
        x => new LastUsedConnectorTool(x, LastUsedConnectorTool,
            new()),
        typeof(ConcreteUniversalConnector),
        _ => false, 700
    );

    /// <summary>
    ///     Identifies the tool for adding a block based on the last selection made with the <see cref="SpecificBlockTool" />.
    /// </summary>
    public static readonly ToolDefinition LastUsedBlockTool = new(
        Default,
        "QuickDiagram.LastUsedBlock",
        ToolType.Relationship,
        x => new LastUsedBlockTool(x, LastUsedBlockTool,
            new()),
        typeof(ConcreteUniversalBlock),
        _ => false, 800
    );
}
