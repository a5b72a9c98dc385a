/*
 * Declares the event tree analysis tools: one relationship tool building Connector items and five
 * box tools building Event, InitialEvent, Option, OutcomeOption and Outcome items. Each factory
 * forwards p and n to the model constructor without presetting any property. Each also passes its
 * own ToolDefinition to the tool it creates, reading that field when the factory runs. The
 * integers run from 1000 down to 950 in steps of 10.
 */
using ElleRen.Core.Diagramming.Tools.Base;

namespace ElleRen.Core.Diagramming.Tools.Catalogs;

/// <summary>
/// Tools of the event tree analysis, with keys prefixed "EventTreeAnalysis.".
/// </summary>
public class EventTreeAnalysisToolCatalog : ToolCatalog
{
    /// <summary>
    /// Here the relationship tool comes first and takes 1000, ahead of the boxes. It uses
    /// ModelRelationTool, while the remaining fields use ModelEntityTool.
    /// </summary>
    public static readonly ToolDefinition ConnectorTool = new(Default, "EventTreeAnalysis.Connector", ToolType.Relationship,
        x => new ModelRelationTool<global::ElleRen.Core.DiagramItems.EventTreeAnalysis.ConcreteConnector, global::ElleRen.Core.DiagramItems.EventTreeAnalysis.Connector>(x, ConnectorTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.EventTreeAnalysis.Connector(p, n)), typeof(global::ElleRen.Core.DiagramItems.EventTreeAnalysis.ConcreteConnector), 1000);

    public static readonly ToolDefinition EventTool = new(Default, "EventTreeAnalysis.Event", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.EventTreeAnalysis.ConcreteEvent, global::ElleRen.Core.DiagramItems.EventTreeAnalysis.Event>(x, EventTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.EventTreeAnalysis.Event(p, n)), typeof(global::ElleRen.Core.DiagramItems.EventTreeAnalysis.ConcreteEvent), 990);

    /// <summary>
    /// InitialEvent is a separate model type from Event, with its own concrete type passed to
    /// typeof.
    /// </summary>
    public static readonly ToolDefinition InitialEventTool = new(Default, "EventTreeAnalysis.InitialEvent", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.EventTreeAnalysis.ConcreteInitialEvent, global::ElleRen.Core.DiagramItems.EventTreeAnalysis.InitialEvent>(x, InitialEventTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.EventTreeAnalysis.InitialEvent(p, n)), typeof(global::ElleRen.Core.DiagramItems.EventTreeAnalysis.ConcreteInitialEvent), 980);

    public static readonly ToolDefinition OptionTool = new(Default, "EventTreeAnalysis.Option", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.EventTreeAnalysis.ConcreteOption, global::ElleRen.Core.DiagramItems.EventTreeAnalysis.Option>(x, OptionTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.EventTreeAnalysis.Option(p, n)), typeof(global::ElleRen.Core.DiagramItems.EventTreeAnalysis.ConcreteOption), 970);

    /// <summary>
    /// OutcomeOption is its own type, with ConcreteOutcomeOption as its concrete type, distinct
    /// from both Option and Outcome.
    /// </summary>
    public static readonly ToolDefinition OutcomeOptionTool = new(Default, "EventTreeAnalysis.OutcomeOption", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.EventTreeAnalysis.ConcreteOutcomeOption, global::ElleRen.Core.DiagramItems.EventTreeAnalysis.OutcomeOption>(x, OutcomeOptionTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.EventTreeAnalysis.OutcomeOption(p, n)), typeof(global::ElleRen.Core.DiagramItems.EventTreeAnalysis.ConcreteOutcomeOption), 960);

    /// <summary>
    /// At 950 this is the last value; a field added after it continues the descending sequence at
    /// 940.
    /// </summary>
    public static readonly ToolDefinition OutcomeTool = new(Default, "EventTreeAnalysis.Outcome", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.EventTreeAnalysis.ConcreteOutcome, global::ElleRen.Core.DiagramItems.EventTreeAnalysis.Outcome>(x, OutcomeTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.EventTreeAnalysis.Outcome(p, n)), typeof(global::ElleRen.Core.DiagramItems.EventTreeAnalysis.ConcreteOutcome), 950);
}
