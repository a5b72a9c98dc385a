#region "Imports"

using ElleRen.Core.DiagramItems.CalculationDiagram;
using ElleRen.Core.Diagramming.Tools.Calculation;

#endregion

namespace ElleRen.Core.Diagramming.Tools.Catalogs;

public class CalculationToolCatalog : ToolCatalog
{
    #region Constructors

    public CalculationToolCatalog() { }

    #endregion

    #region Static Members

    #region Fields

    /// <summary>
    /// Like every factory here, it hands the tool the definition that created it. It reads the
    /// field when called rather than when built, so the field is set by then.
    /// </summary>
    public static readonly ToolDefinition TableTool =
        new(Default, "Calculation.Table", ToolType.Box, x => new TableTool(x, TableTool, new ToolParameters()),
            typeof(ConcreteCdTable), null, 950);

    public static readonly ToolDefinition ConnectorTool = new(Default, "Calculation.Connector", ToolType.Relationship,
        x => new ConnectorTool(x, ConnectorTool, new ToolParameters()), typeof(ConcreteCdConnector), null, 1000);

    /// <summary>
    /// This is the generic function entry: its FunctionToolParameters is built with no argument,
    /// unlike the named variants below.
    /// </summary>
    public static readonly ToolDefinition FunctionTool = new(Default, "Calculation.Function", ToolType.Box,
        x => new FunctionTool(x, FunctionTool, new FunctionToolParameters()), typeof(ConcreteCdFunction), null, 880);

    /// <summary>
    /// Uses its own AiProcessorToolParameters, the only parameter type here besides ToolParameters
    /// and FunctionToolParameters.
    /// </summary>
    public static readonly ToolDefinition AiProcessorTool = new(Default, "Calculation.AiProcessor", ToolType.Box,
        x => new AiProcessorTool(x, AiProcessorTool, new AiProcessorToolParameters()), typeof(ConcreteCdAiProcessor),
        null, 760);

    /// <summary>
    /// Each named function variant shares FunctionTool and ConcreteCdFunction with FunctionTool. It
    /// passes itself as the definition, so tools built from it report SumFunctionTool rather than
    /// the generic entry.
    /// </summary>
    public static readonly ToolDefinition SumFunctionTool = new(Default, "Calculation.SumFunction", ToolType.Box,
        x => new FunctionTool(x, SumFunctionTool, new FunctionToolParameters("SUM")), typeof(ConcreteCdFunction),
        null, 850);

    /// <summary>
    /// The field name, the key "Calculation.CountFunction" and the argument "COUNTA" differ, so
    /// look the entry up by its key string.
    /// </summary>
    public static readonly ToolDefinition CountAFunctionTool = new(Default, "Calculation.CountFunction", ToolType.Box,
        x => new FunctionTool(x, CountAFunctionTool, new FunctionToolParameters("COUNTA")), typeof(ConcreteCdFunction),
        null, 800);

    public static readonly ToolDefinition MaxFunctionTool = new(Default, "Calculation.MaxFunction", ToolType.Box,
        x => new FunctionTool(x, MaxFunctionTool, new FunctionToolParameters("MAX")), typeof(ConcreteCdFunction), null,
        760);

    public static readonly ToolDefinition AverageFunctionTool = new(Default, "Calculation.AverageFunction",
        ToolType.Box, x => new FunctionTool(x, AverageFunctionTool, new FunctionToolParameters("AVERAGE")),
        typeof(ConcreteCdFunction), null, 780);

    public static readonly ToolDefinition MinFunctionTool = new(Default, "Calculation.MinFunction", ToolType.Box,
        x => new FunctionTool(x, MinFunctionTool, new FunctionToolParameters("MIN")), typeof(ConcreteCdFunction),
        null, 740);

    public static readonly ToolDefinition RandomFunctionTool = new(Default, "Calculation.RandomFunction", ToolType.Box,
        x => new FunctionTool(x, RandomFunctionTool, new FunctionToolParameters("PICKRANDOM")),
        typeof(ConcreteCdFunction), null, 620);

    /// <summary>
    /// Each factory call creates a new ToolParameters instance, so no two ValueTool instances share
    /// parameters.
    /// </summary>
    public static readonly ToolDefinition ValueTool = new(Default, "Calculation.Value", ToolType.Box,
        x => new ValueTool(x, ValueTool, new ToolParameters()), typeof(ConcreteCdValue), null, 900);

    #endregion

    #endregion
}
