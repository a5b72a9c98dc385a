/*
 * Declares one static ToolDefinition per JSD element. Each definition pairs a key and a tool kind
 * (Box, or Relationship for the connector) with three things: a factory lambda that builds the
 * tool, the concrete element type, and a last number. That number falls by 20 from 1000 to 800 in
 * declaration order. Each factory passes its own definition back into the tool it creates,
 * together with a new ToolParameters made on every call, so no two tools share a parameter object.
 */
using ElleRen.Core.DiagramItems.Jsd;
using ElleRen.Core.Diagramming.Tools.Jsd;
// the JSD action, not the System.Action that the implicit usings bring in
using Action = ElleRen.Core.DiagramItems.Jsd.Action;

namespace ElleRen.Core.Diagramming.Tools.Catalogs;

/// <summary>
/// Tools of the JSD entity structure and network diagrams, with keys prefixed "Jsd.". The three
/// action tools build the same element and differ in its action type only, so the recogniser
/// tells them apart by that type.
/// </summary>
public class JsdToolCatalog : ToolCatalog
{
    /// <summary>
    /// The field name is read inside the lambda, so its value is taken when the factory runs, not
    /// while this initializer runs; a call made before the assignment completes would pass null.
    /// After new, ConnectorTool names the tool type from the imported Jsd tools namespace; as an
    /// argument, the same name resolves to this static field.
    /// </summary>
    public static readonly ToolDefinition ConnectorTool = new(Default, "Jsd.Connector", ToolType.Relationship,
        x => new ConnectorTool(x, ConnectorTool, new ToolParameters()), typeof(ConcreteConnector), 1000);

    /// <summary>
    /// Same pattern as the connector: JsdEntityTool after new is the tool class, and JsdEntityTool
    /// as the second argument is this definition.
    /// </summary>
    public static readonly ToolDefinition JsdEntityTool = new(Default, "Jsd.Entity", ToolType.Box,
        x => new JsdEntityTool(x, JsdEntityTool, new ToolParameters()), typeof(ConcreteJsdEntity), 980);

    /// <summary>
    /// The property pattern is false for a null ModelElement and for any element that is not a JSD
    /// Action, so only an Action whose ActionType is Sequence matches this definition.
    /// </summary>
    public static readonly ToolDefinition SequenceActionTool = new(Default, "Jsd.SequenceAction", ToolType.Box,
        x => new ActionTool(x, SequenceActionTool, new ToolParameters(), ActionType.Sequence), typeof(ConcreteAction),
        x => x.ModelElement is Action { ActionType: ActionType.Sequence }, 960);

    /// <summary>
    /// Identical to SequenceActionTool except for ActionType.Selection, which is used both in the
    /// factory and in the predicate; the two must stay equal or the definition would not match what
    /// its tool builds.
    /// </summary>
    public static readonly ToolDefinition SelectionActionTool = new(Default, "Jsd.SelectionAction", ToolType.Box,
        x => new ActionTool(x, SelectionActionTool, new ToolParameters(), ActionType.Selection), typeof(ConcreteAction),
        x => x.ModelElement is Action { ActionType: ActionType.Selection }, 940);

    /// <summary>
    /// Iteration variant of the action tool; its predicate and factory again use the same enum
    /// value.
    /// </summary>
    public static readonly ToolDefinition IterationActionTool = new(Default, "Jsd.IterationAction", ToolType.Box,
        x => new ActionTool(x, IterationActionTool, new ToolParameters(), ActionType.Iteration), typeof(ConcreteAction),
        x => x.ModelElement is Action { ActionType: ActionType.Iteration }, 920);

    /// <summary>
    /// The connection start and end tools each place their own concrete type, so they need no
    /// predicate to be told apart.
    /// </summary>
    public static readonly ToolDefinition ConnectionStartTool = new(Default, "Jsd.ConnectionStart", ToolType.Box,
        x => new ConnectionStartTool(x, ConnectionStartTool, new ToolParameters()), typeof(ConcreteConnectionStart), 900);

    public static readonly ToolDefinition ConnectionEndTool = new(Default, "Jsd.ConnectionEnd", ToolType.Box,
        x => new ConnectionEndTool(x, ConnectionEndTool, new ToolParameters()), typeof(ConcreteConnectionEnd), 880);

    public static readonly ToolDefinition ProcessTool = new(Default, "Jsd.Process", ToolType.Box,
        x => new ProcessTool(x, ProcessTool, new ToolParameters()), typeof(ConcreteProcess), 860);

    public static readonly ToolDefinition StateVectorTool = new(Default, "Jsd.StateVector", ToolType.Box,
        x => new StateVectorTool(x, StateVectorTool, new ToolParameters()), typeof(ConcreteStateVector), 840);

    public static readonly ToolDefinition DataStreamTool = new(Default, "Jsd.DataStream", ToolType.Box,
        x => new DataStreamTool(x, DataStreamTool, new ToolParameters()), typeof(ConcreteDataStream), 820);

    /// <summary>
    /// The last definition, at 800, the lowest value in this catalog.
    /// </summary>
    public static readonly ToolDefinition ControlledDataStreamTool = new(Default, "Jsd.ControlledDataStream", ToolType.Box,
        x => new ControlledDataStreamTool(x, ControlledDataStreamTool, new ToolParameters()), typeof(ConcreteControlledDataStream), 800);
}
