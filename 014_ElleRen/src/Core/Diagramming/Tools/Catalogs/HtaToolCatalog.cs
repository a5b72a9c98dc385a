using ElleRen.Core.DiagramItems.HierarchicalTaskAnalysis;
using ElleRen.Core.Diagramming.Tools.Hta;

namespace ElleRen.Core.Diagramming.Tools.Catalogs;

/// <summary>
/// Tools of the hierarchical task analysis diagram, with keys prefixed "Hta.".
/// </summary>
public class HtaToolCatalog : ToolCatalog
{
    public static readonly ToolDefinition TaskTool = new(Default, "Hta.Task", ToolType.Box,
        x => new TaskTool(x, TaskTool, new ToolParameters()), typeof(ConcreteTask), 1000);

    public static readonly ToolDefinition PlanTool = new(Default, "Hta.Plan", ToolType.Relationship,
        x => new PlanTool(x, PlanTool, new ToolParameters()), typeof(ConcretePlan), 980);
}
