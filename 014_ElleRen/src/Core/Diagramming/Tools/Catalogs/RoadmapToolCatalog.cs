/*
 * Declares the built-in roadmap tools as four static definitions: roadmap, partition, label and
 * milestone. Each is built against ToolCatalog.Default with a string id, the box tool type, the
 * concrete roadmap item type it produces, a null argument and a number. Each factory lambda passes
 * its own definition field to the new tool. The lambda reads that field only when it is invoked,
 * not while the field is being initialized, so it sees the assigned definition.
 */
using ElleRen.Core.Diagramming.Tools;
using ElleRen.Core.Diagramming.Tools.Roadmap;
using ElleRen.Core.DiagramItems.Roadmap;

namespace ElleRen.Core.Diagramming.Tools.Catalogs;

/// <summary>Built-in roadmap diagram element tools.</summary>
public class RoadmapToolCatalog : ToolCatalog
{
    /// <summary>
    /// The constructor is empty, and all four definitions are static, so they exist without any
    /// instance of this catalog.
    /// </summary>
    public RoadmapToolCatalog() {}

    /// <summary>Roadmap tools.</summary>
    public static readonly ToolDefinition RoadmapTool = new ToolDefinition(
        ToolCatalog.Default,
        "Roadmap.Roadmap",
        ToolType.Box,
        x => new ElleRen.Core.Diagramming.Tools.Roadmap.RoadmapTool(x, RoadmapTool, new ToolParameters()),
        typeof(ConcreteRoadmap),
        null,
        1000
    );

    /// <summary>Partition tools.</summary>
    public static readonly ToolDefinition PartitionTool = new ToolDefinition(
        ToolCatalog.Default,
        "Roadmap.Partition",
        ToolType.Box,
        x => new ElleRen.Core.Diagramming.Tools.Roadmap.PartitionTool(x, PartitionTool, new ToolParameters()),
        typeof(ConcreteRoadmapPartition),
        null,
        940
    );

    /// <summary>Label tools.</summary>
    public static readonly ToolDefinition LabelTool = new ToolDefinition(
        ToolCatalog.Default,
        "Roadmap.Label",
        ToolType.Box,
        x => new ElleRen.Core.Diagramming.Tools.Roadmap.LabelTool(x, LabelTool, new ToolParameters()),
        typeof(ConcreteRoadmapLabel),
        null,
        820
    );

    /// <summary>Milestone tools.</summary>
    public static readonly ToolDefinition MilestoneTool = new ToolDefinition(
        ToolCatalog.Default,
        "Roadmap.Milestone",
        ToolType.Box,
        x => new ElleRen.Core.Diagramming.Tools.Roadmap.MilestoneTool(x, MilestoneTool, new ToolParameters()),
        typeof(ConcreteRoadmapMilestone),
        null,
        900
    );
}
