/*
 * Declares six tools for the structure chart. Each one constructs its own dedicated tool class
 * from the imported StructureChart tools namespace, with a new ToolParameters, and passes the
 * concrete element type. The four box tools come first, from 1000 down to 940, and the two couple
 * relationships follow at 920 and 900.
 */
using ElleRen.Core.DiagramItems.StructureChart;
using ElleRen.Core.Diagramming.Tools.StructureChart;

namespace ElleRen.Core.Diagramming.Tools.Catalogs;

/// <summary>
/// Tools of the structure chart, with keys prefixed "StructureChart.", in the order of the
/// toolbox.
/// </summary>
public class StructureChartToolCatalog : ToolCatalog
{
    /// <summary>
    /// As in the other catalogs, the factory reads ControlModuleTool when it runs, so the tool
    /// receives its own definition.
    /// </summary>
    public static readonly ToolDefinition ControlModuleTool = new(Default, "StructureChart.ControlModule", ToolType.Box,
        x => new ControlModuleTool(x, ControlModuleTool, new ToolParameters()), typeof(ConcreteControlModule), 1000);

    public static readonly ToolDefinition LibraryModuleTool = new(Default, "StructureChart.LibraryModule", ToolType.Box,
        x => new LibraryModuleTool(x, LibraryModuleTool, new ToolParameters()), typeof(ConcreteLibraryModule), 980);

    public static readonly ToolDefinition ConditionTool = new(Default, "StructureChart.Condition", ToolType.Box,
        x => new ConditionTool(x, ConditionTool, new ToolParameters()), typeof(ConcreteCondition), 960);

    public static readonly ToolDefinition LoopTool = new(Default, "StructureChart.Loop", ToolType.Box,
        x => new LoopTool(x, LoopTool, new ToolParameters()), typeof(ConcreteLoop), 940);

    /// <summary>
    /// The two couples are the only Relationship tools in this catalog; every earlier definition is
    /// a Box.
    /// </summary>
    public static readonly ToolDefinition ControlCoupleTool = new(Default, "StructureChart.ControlCouple", ToolType.Relationship,
        x => new ControlCoupleTool(x, ControlCoupleTool, new ToolParameters()), typeof(ConcreteControlCouple), 920);

    public static readonly ToolDefinition DataCoupleTool = new(Default, "StructureChart.DataCouple", ToolType.Relationship,
        x => new DataCoupleTool(x, DataCoupleTool, new ToolParameters()), typeof(ConcreteDataCouple), 900);
}
