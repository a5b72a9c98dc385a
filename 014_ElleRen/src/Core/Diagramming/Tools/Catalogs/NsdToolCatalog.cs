using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Nsd;
using ElleRen.Core.DiagramItems.NassiShneiderman;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Diagramming.Tools.Catalogs;

/// <summary>
///     Contains a predefined set of tools for Nassi-Shneiderman diagrams.
/// </summary>
public class NsdToolCatalog : ToolCatalog
{
    /// <summary>
    ///     Identifies the concurrent tool.
    /// </summary>
    public static readonly ToolDefinition ConcurrentTool = new(
        Default,
        "Nsd.Concurrent",
        ToolType.Box,
        x => new ConcurrentTool(x, ConcurrentTool, new()),
        typeof(ConcreteNsdConcurrent),
        760
    );

    /// <summary>
    ///     Identifies the condition tool.
    /// </summary>
    public static readonly ToolDefinition ConditionTool = new(
        Default,
        "Nsd.Condition",
        ToolType.Box,
        x => new ConditionTool(x, ConditionTool, new()),
        typeof(ConcreteNsdCondition),
        940
    );

    /// <summary>
    ///     Identifies the function tool.
    /// </summary>
    public static readonly ToolDefinition FunctionTool = new(
        Default,
        "Nsd.Function",
        ToolType.Box,
        x => new FunctionTool(x, FunctionTool, new()),
        typeof(ConcreteNsdFunction),
        860
    );

    /// <summary>
    ///     Identifies the loop tool.
    /// </summary>
    public static readonly ToolDefinition LoopTool = new(
        Default,
        "Nsd.Loop",
        ToolType.Box,
        x => new LoopTool(x, LoopTool,
            new(NsdLoopType.Before)),
        typeof(ConcreteNsdLoop),
        x => x.ModelElement is NsdLoop loop && loop.Type == NsdLoopType.Before,
        920
    );

    /// <summary>
    ///     Identifies the loop tool (test after execution).
    /// </summary>
    public static readonly ToolDefinition LoopTestAfterTool = new(
        Default,
        "Nsd.LoopTestAfter",
        ToolType.Box,
        x => new LoopTool(x, LoopTool,
            new(NsdLoopType.After)),
        typeof(ConcreteNsdLoop),
        x => x.ModelElement is NsdLoop loop && loop.Type == NsdLoopType.After,
        840
    );

    /// <summary>
    ///     Identifies the process tool.
    /// </summary>
    public static readonly ToolDefinition ProcessTool = new(
        Default,
        "Nsd.Process",
        ToolType.Box,
        x => new ProcessTool(x, ProcessTool, new()),
        typeof(ConcreteNsdProcess),
        1000
    );
}
