/*
 * Declares four Gantt chart tools as static definitions. Each definition pairs an id, a tool type,
 * the concrete diagram item type and an ordinal with a factory lambda. The lambda builds the tool
 * from `p`, a reference back to the definition itself and fresh `ToolParameters`.
 */
using ElleRen.Core.Diagramming.Tools.GanttChart;
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.DiagramItems.GanttChart;
using ElleRen.Core.Projecting;
namespace ElleRen.Core.Diagramming.Tools.Catalogs;

public class GanttChartToolCatalog : ToolCatalog
{
    public GanttChartToolCatalog()
    {
    }

    /// <summary>
    /// The factory names its class with `global::` because inside this class `TaskTableTool` means
    /// the field. The lambda reads that field only when it runs, so it can pass in its own
    /// definition.
    /// </summary>
    public static readonly ToolDefinition TaskTableTool = new ToolDefinition(Default, "Gantt.TaskTable", ToolType.Box,
        (p) => new global::ElleRen.Core.Diagramming.Tools.GanttChart.TaskTableTool(p, TaskTableTool, new ToolParameters()),
        typeof(ConcreteGcTaskTable), ordinal: 940);

    public static readonly ToolDefinition TaskTool = new ToolDefinition(Default, "Gantt.Task", ToolType.Box,
        (p) => new global::ElleRen.Core.Diagramming.Tools.GanttChart.TaskTool(p, TaskTool, new ToolParameters()),
        typeof(ConcreteGcTask), ordinal: 1000);

    public static readonly ToolDefinition ActivityTool = new ToolDefinition(Default, "Gantt.Activity", ToolType.Box,
        (p) => new global::ElleRen.Core.Diagramming.Tools.GanttChart.ActivityTool(p, ActivityTool, new ToolParameters()),
        typeof(ConcreteGcActivity), ordinal: 900);

    /// <summary>
    /// Unlike the three box tools above, this one is a `Relationship` tool.
    /// </summary>
    public static readonly ToolDefinition DependencyTool = new ToolDefinition(Default, "Gantt.Dependency", ToolType.Relationship,
        (p) => new global::ElleRen.Core.Diagramming.Tools.GanttChart.DependencyTool(p, DependencyTool, new ToolParameters()),
        typeof(ConcreteGcDependency), ordinal: 960);
}
