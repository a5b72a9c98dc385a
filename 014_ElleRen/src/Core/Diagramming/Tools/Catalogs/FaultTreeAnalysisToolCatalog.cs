/*
 * Declares the fault tree analysis tools as thirteen static ToolDefinitions: twelve box tools for
 * gates and events and one relationship tool that builds Connector items. Each factory wraps x in
 * a ModelEntityTool or ModelRelationTool typed by the concrete item and the model type. It also
 * passes its own definition and a lambda that forwards p and n to the model constructor without
 * setting any property. The integers fall by 10 from 1000 to 880 in declaration order, and that
 * order is alphabetical by key.
 */
using ElleRen.Core.Diagramming.Tools.Base;

namespace ElleRen.Core.Diagramming.Tools.Catalogs;

/// <summary>
/// Tools of the fault tree analysis, with keys prefixed "FaultTreeAnalysis.".
/// </summary>
public class FaultTreeAnalysisToolCatalog : ToolCatalog
{
    /// <summary>
    /// The factory reads AndGateTool when it runs, so calling it before the class's static fields
    /// are initialized would give the tool null.
    /// </summary>
    public static readonly ToolDefinition AndGateTool = new(Default, "FaultTreeAnalysis.AndGate", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.FaultTreeAnalysis.ConcreteAndGate, global::ElleRen.Core.DiagramItems.FaultTreeAnalysis.AndGate>(x, AndGateTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.FaultTreeAnalysis.AndGate(p, n)), typeof(global::ElleRen.Core.DiagramItems.FaultTreeAnalysis.ConcreteAndGate), 1000);

    public static readonly ToolDefinition BasicEventTool = new(Default, "FaultTreeAnalysis.BasicEvent", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.FaultTreeAnalysis.ConcreteBasicEvent, global::ElleRen.Core.DiagramItems.FaultTreeAnalysis.BasicEvent>(x, BasicEventTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.FaultTreeAnalysis.BasicEvent(p, n)), typeof(global::ElleRen.Core.DiagramItems.FaultTreeAnalysis.ConcreteBasicEvent), 990);

    public static readonly ToolDefinition ConditioningEventTool = new(Default, "FaultTreeAnalysis.ConditioningEvent", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.FaultTreeAnalysis.ConcreteConditioningEvent, global::ElleRen.Core.DiagramItems.FaultTreeAnalysis.ConditioningEvent>(x, ConditioningEventTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.FaultTreeAnalysis.ConditioningEvent(p, n)), typeof(global::ElleRen.Core.DiagramItems.FaultTreeAnalysis.ConcreteConditioningEvent), 980);

    /// <summary>
    /// The only relationship tool in this catalog. It sits at 970 among the boxes because the
    /// fields follow key order, not ToolType.
    /// </summary>
    public static readonly ToolDefinition ConnectorTool = new(Default, "FaultTreeAnalysis.Connector", ToolType.Relationship,
        x => new ModelRelationTool<global::ElleRen.Core.DiagramItems.FaultTreeAnalysis.ConcreteConnector, global::ElleRen.Core.DiagramItems.FaultTreeAnalysis.Connector>(x, ConnectorTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.FaultTreeAnalysis.Connector(p, n)), typeof(global::ElleRen.Core.DiagramItems.FaultTreeAnalysis.ConcreteConnector), 970);

    /// <summary>
    /// Each gate kind has its own model type and concrete type, so gates are told apart by type,
    /// not by a property set in the factory.
    /// </summary>
    public static readonly ToolDefinition ExclusiveOrGateTool = new(Default, "FaultTreeAnalysis.ExclusiveOrGate", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.FaultTreeAnalysis.ConcreteExclusiveOrGate, global::ElleRen.Core.DiagramItems.FaultTreeAnalysis.ExclusiveOrGate>(x, ExclusiveOrGateTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.FaultTreeAnalysis.ExclusiveOrGate(p, n)), typeof(global::ElleRen.Core.DiagramItems.FaultTreeAnalysis.ConcreteExclusiveOrGate), 960);

    /// <summary>
    /// ExternalEvent follows the same pattern as the other event boxes; its factory only forwards p
    /// and n.
    /// </summary>
    public static readonly ToolDefinition ExternalEventTool = new(Default, "FaultTreeAnalysis.ExternalEvent", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.FaultTreeAnalysis.ConcreteExternalEvent, global::ElleRen.Core.DiagramItems.FaultTreeAnalysis.ExternalEvent>(x, ExternalEventTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.FaultTreeAnalysis.ExternalEvent(p, n)), typeof(global::ElleRen.Core.DiagramItems.FaultTreeAnalysis.ConcreteExternalEvent), 950);

    public static readonly ToolDefinition InhibitGateTool = new(Default, "FaultTreeAnalysis.InhibitGate", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.FaultTreeAnalysis.ConcreteInhibitGate, global::ElleRen.Core.DiagramItems.FaultTreeAnalysis.InhibitGate>(x, InhibitGateTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.FaultTreeAnalysis.InhibitGate(p, n)), typeof(global::ElleRen.Core.DiagramItems.FaultTreeAnalysis.ConcreteInhibitGate), 940);

    /// <summary>
    /// IntermediateEvent is a separate type from BasicEvent and UndevelopedEvent, each with its own
    /// concrete type for typeof.
    /// </summary>
    public static readonly ToolDefinition IntermediateEventTool = new(Default, "FaultTreeAnalysis.IntermediateEvent", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.FaultTreeAnalysis.ConcreteIntermediateEvent, global::ElleRen.Core.DiagramItems.FaultTreeAnalysis.IntermediateEvent>(x, IntermediateEventTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.FaultTreeAnalysis.IntermediateEvent(p, n)), typeof(global::ElleRen.Core.DiagramItems.FaultTreeAnalysis.ConcreteIntermediateEvent), 930);

    public static readonly ToolDefinition OrGateTool = new(Default, "FaultTreeAnalysis.OrGate", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.FaultTreeAnalysis.ConcreteOrGate, global::ElleRen.Core.DiagramItems.FaultTreeAnalysis.OrGate>(x, OrGateTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.FaultTreeAnalysis.OrGate(p, n)), typeof(global::ElleRen.Core.DiagramItems.FaultTreeAnalysis.ConcreteOrGate), 920);

    /// <summary>
    /// PriorityAndGate has its own model type rather than being an AndGate with a preset property.
    /// </summary>
    public static readonly ToolDefinition PriorityAndGateTool = new(Default, "FaultTreeAnalysis.PriorityAndGate", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.FaultTreeAnalysis.ConcretePriorityAndGate, global::ElleRen.Core.DiagramItems.FaultTreeAnalysis.PriorityAndGate>(x, PriorityAndGateTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.FaultTreeAnalysis.PriorityAndGate(p, n)), typeof(global::ElleRen.Core.DiagramItems.FaultTreeAnalysis.ConcretePriorityAndGate), 910);

    /// <summary>
    /// TransferIn and TransferOut are separate types with separate concrete types, and nothing in
    /// this catalog links a pair of them.
    /// </summary>
    public static readonly ToolDefinition TransferInTool = new(Default, "FaultTreeAnalysis.TransferIn", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.FaultTreeAnalysis.ConcreteTransferIn, global::ElleRen.Core.DiagramItems.FaultTreeAnalysis.TransferIn>(x, TransferInTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.FaultTreeAnalysis.TransferIn(p, n)), typeof(global::ElleRen.Core.DiagramItems.FaultTreeAnalysis.ConcreteTransferIn), 900);

    public static readonly ToolDefinition TransferOutTool = new(Default, "FaultTreeAnalysis.TransferOut", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.FaultTreeAnalysis.ConcreteTransferOut, global::ElleRen.Core.DiagramItems.FaultTreeAnalysis.TransferOut>(x, TransferOutTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.FaultTreeAnalysis.TransferOut(p, n)), typeof(global::ElleRen.Core.DiagramItems.FaultTreeAnalysis.ConcreteTransferOut), 890);

    /// <summary>
    /// The last definition, at 880.
    /// </summary>
    public static readonly ToolDefinition UndevelopedEventTool = new(Default, "FaultTreeAnalysis.UndevelopedEvent", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.FaultTreeAnalysis.ConcreteUndevelopedEvent, global::ElleRen.Core.DiagramItems.FaultTreeAnalysis.UndevelopedEvent>(x, UndevelopedEventTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.FaultTreeAnalysis.UndevelopedEvent(p, n)), typeof(global::ElleRen.Core.DiagramItems.FaultTreeAnalysis.ConcreteUndevelopedEvent), 880);
}
