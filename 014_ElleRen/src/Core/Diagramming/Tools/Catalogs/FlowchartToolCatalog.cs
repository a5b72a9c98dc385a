using ElleRen.Core.DiagramItems.Flowchart;
using ElleRen.Core.Diagramming.Tools.Flowchart;

namespace ElleRen.Core.Diagramming.Tools.Catalogs;

/// <summary>
/// Tools of the flowchart, with keys prefixed "Flowchart.", in the order of the toolbox.
/// </summary>
public class FlowchartToolCatalog : ToolCatalog
{
    public static readonly ToolDefinition StartEndSymbolTool = new(Default, "Flowchart.StartEndSymbol", ToolType.Box,
        x => new StartEndSymbolTool(x, StartEndSymbolTool, new ToolParameters()), typeof(ConcreteStartEndSymbol), 1000);

    public static readonly ToolDefinition ProcessTool = new(Default, "Flowchart.Process", ToolType.Box,
        x => new ProcessTool(x, ProcessTool, new ToolParameters()), typeof(ConcreteProcess), 980);

    public static readonly ToolDefinition DecisionTool = new(Default, "Flowchart.Decision", ToolType.Box,
        x => new DecisionTool(x, DecisionTool, new ToolParameters()), typeof(ConcreteDecision), 960);

    public static readonly ToolDefinition DataTool = new(Default, "Flowchart.Data", ToolType.Box,
        x => new DataTool(x, DataTool, new ToolParameters()), typeof(ConcreteData), 940);

    public static readonly ToolDefinition DocumentTool = new(Default, "Flowchart.Document", ToolType.Box,
        x => new DocumentTool(x, DocumentTool, new ToolParameters()), typeof(ConcreteDocument), 920);

    public static readonly ToolDefinition PredefinedProcessTool = new(Default, "Flowchart.PredefinedProcess", ToolType.Box,
        x => new PredefinedProcessTool(x, PredefinedProcessTool, new ToolParameters()), typeof(ConcretePredefinedProcess), 900);

    public static readonly ToolDefinition StoredDataTool = new(Default, "Flowchart.StoredData", ToolType.Box,
        x => new StoredDataTool(x, StoredDataTool, new ToolParameters()), typeof(ConcreteStoredData), 880);

    public static readonly ToolDefinition InternalStorageTool = new(Default, "Flowchart.InternalStorage", ToolType.Box,
        x => new InternalStorageTool(x, InternalStorageTool, new ToolParameters()), typeof(ConcreteInternalStorage), 860);

    public static readonly ToolDefinition DirectDataTool = new(Default, "Flowchart.DirectData", ToolType.Box,
        x => new DirectDataTool(x, DirectDataTool, new ToolParameters()), typeof(ConcreteDirectData), 840);

    public static readonly ToolDefinition UserInputTool = new(Default, "Flowchart.UserInput", ToolType.Box,
        x => new UserInputTool(x, UserInputTool, new ToolParameters()), typeof(ConcreteUserInput), 820);

    public static readonly ToolDefinition FlowTool = new(Default, "Flowchart.Flow", ToolType.Relationship,
        x => new FlowTool(x, FlowTool, new ToolParameters()), typeof(ConcreteFlow), 800);
}
