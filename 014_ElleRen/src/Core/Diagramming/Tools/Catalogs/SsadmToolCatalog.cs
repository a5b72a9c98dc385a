/*
 * Declares the SSADM tools: one dedicated connector tool, plus generic ModelEntityTool instances
 * for the life history entity and for the events. The four event tools share the Event model and
 * the ConcreteEvent type, and set EventType in an object initializer. That initializer runs after
 * the constructor, so it replaces any value the constructor left. Unlike the JSD action tools,
 * none of these definitions passes a predicate.
 */
using ElleRen.Core.Diagramming.Tools.Base;

namespace ElleRen.Core.Diagramming.Tools.Catalogs;

/// <summary>
/// Tools of the SSADM entity life history diagram, with keys prefixed "Ssadm.".
/// </summary>
public class SsadmToolCatalog : ToolCatalog
{
    /// <summary>
    /// Declared first but given 950, below the entity's 1000 and every event's 960 to 990, so
    /// ordering by that argument puts the connector last. The tool class is named in full because
    /// no Ssadm tools namespace is imported.
    /// </summary>
    public static readonly ToolDefinition ConnectorTool = new(Default, "Ssadm.Connector", ToolType.Relationship,
        x => new global::ElleRen.Core.Diagramming.Tools.Ssadm.ConnectorTool(x, ConnectorTool, new ToolParameters()), typeof(global::ElleRen.Core.DiagramItems.Ssadm.ConcreteConnector), 950);

    /// <summary>
    /// The entity holds the highest value, 1000, although it is declared after the connector.
    /// </summary>
    public static readonly ToolDefinition ElhEntityTool = new(Default, "Ssadm.ElhEntity", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Ssadm.ConcreteElhEntity, global::ElleRen.Core.DiagramItems.Ssadm.ElhEntity>(x, ElhEntityTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Ssadm.ElhEntity(p, n)), typeof(global::ElleRen.Core.DiagramItems.Ssadm.ConcreteElhEntity), 1000);

    /// <summary>
    /// Each call builds a new Event and fixes its EventType at creation; here it is Iteration, and
    /// the three tools below use NullSelection, Selection and Sequence.
    /// </summary>
    public static readonly ToolDefinition IterationEventTool = new(Default, "Ssadm.IterationEvent", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Ssadm.ConcreteEvent, global::ElleRen.Core.DiagramItems.Ssadm.Event>(x, IterationEventTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Ssadm.Event(p, n) { EventType = global::ElleRen.Core.DiagramItems.Ssadm.EventType.Iteration }), typeof(global::ElleRen.Core.DiagramItems.Ssadm.ConcreteEvent), 990);

    /// <summary>
    /// The same Event factory with EventType.NullSelection; only the key, the definition and the
    /// last argument differ from the other event tools.
    /// </summary>
    public static readonly ToolDefinition NullSelectionEventTool = new(Default, "Ssadm.NullSelectionEvent", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Ssadm.ConcreteEvent, global::ElleRen.Core.DiagramItems.Ssadm.Event>(x, NullSelectionEventTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Ssadm.Event(p, n) { EventType = global::ElleRen.Core.DiagramItems.Ssadm.EventType.NullSelection }), typeof(global::ElleRen.Core.DiagramItems.Ssadm.ConcreteEvent), 980);

    /// <summary>
    /// Selection variant of the event factory, at 970.
    /// </summary>
    public static readonly ToolDefinition SelectionEventTool = new(Default, "Ssadm.SelectionEvent", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Ssadm.ConcreteEvent, global::ElleRen.Core.DiagramItems.Ssadm.Event>(x, SelectionEventTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Ssadm.Event(p, n) { EventType = global::ElleRen.Core.DiagramItems.Ssadm.EventType.Selection }), typeof(global::ElleRen.Core.DiagramItems.Ssadm.ConcreteEvent), 970);

    /// <summary>
    /// Sequence variant, at 960, the lowest of the event tools.
    /// </summary>
    public static readonly ToolDefinition SequenceEventTool = new(Default, "Ssadm.SequenceEvent", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Ssadm.ConcreteEvent, global::ElleRen.Core.DiagramItems.Ssadm.Event>(x, SequenceEventTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Ssadm.Event(p, n) { EventType = global::ElleRen.Core.DiagramItems.Ssadm.EventType.Sequence }), typeof(global::ElleRen.Core.DiagramItems.Ssadm.ConcreteEvent), 960);
}
