/*
 * Defines the screen flow tools using only the generic base tools: a ModelEntityTool for each box
 * and a ModelRelationTool for the flow. Each is given the concrete diagram type, the model type,
 * and a lambda that forwards its two arguments to the model type's constructor. Fields run
 * alphabetically by name, and the last argument falls by 10 from 1000 to 960 in that order.
 */
using ElleRen.Core.Diagramming.Tools.Base;

namespace ElleRen.Core.Diagramming.Tools.Catalogs;

/// <summary>
/// Tools of the screen flow diagram, with keys prefixed "ScreenFlow.".
/// </summary>
public class ScreenFlowToolCatalog : ToolCatalog
{
    /// <summary>
    /// Types are written in full from global:: because no ScreenFlow item namespace is imported
    /// here. DecisionTool inside the lambda is read when the factory runs, which hands the tool its
    /// own definition.
    /// </summary>
    public static readonly ToolDefinition DecisionTool = new(Default, "ScreenFlow.Decision", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.ScreenFlow.ConcreteDecision, global::ElleRen.Core.DiagramItems.ScreenFlow.Decision>(x, DecisionTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.ScreenFlow.Decision(p, n)), typeof(global::ElleRen.Core.DiagramItems.ScreenFlow.ConcreteDecision), 1000);

    /// <summary>
    /// An end node is placed like any other box: a new EndNode is built from the two lambda
    /// arguments, with empty parameters.
    /// </summary>
    public static readonly ToolDefinition EndTool = new(Default, "ScreenFlow.End", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.ScreenFlow.ConcreteEndNode, global::ElleRen.Core.DiagramItems.ScreenFlow.EndNode>(x, EndTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.ScreenFlow.EndNode(p, n)), typeof(global::ElleRen.Core.DiagramItems.ScreenFlow.ConcreteEndNode), 990);

    /// <summary>
    /// The only relationship in this catalog, so it uses ModelRelationTool rather than
    /// ModelEntityTool and is declared with ToolType.Relationship.
    /// </summary>
    public static readonly ToolDefinition FlowTool = new(Default, "ScreenFlow.Flow", ToolType.Relationship,
        x => new ModelRelationTool<global::ElleRen.Core.DiagramItems.ScreenFlow.ConcreteFlow, global::ElleRen.Core.DiagramItems.ScreenFlow.Flow>(x, FlowTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.ScreenFlow.Flow(p, n)), typeof(global::ElleRen.Core.DiagramItems.ScreenFlow.ConcreteFlow), 980);

    /// <summary>
    /// The same box pattern, with Screen as the model type and ConcreteScreen as the concrete type
    /// passed.
    /// </summary>
    public static readonly ToolDefinition ScreenTool = new(Default, "ScreenFlow.Screen", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.ScreenFlow.ConcreteScreen, global::ElleRen.Core.DiagramItems.ScreenFlow.Screen>(x, ScreenTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.ScreenFlow.Screen(p, n)), typeof(global::ElleRen.Core.DiagramItems.ScreenFlow.ConcreteScreen), 970);

    /// <summary>
    /// The start node comes last, at 960, and follows the same construction as the end node.
    /// </summary>
    public static readonly ToolDefinition StartTool = new(Default, "ScreenFlow.Start", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.ScreenFlow.ConcreteStartNode, global::ElleRen.Core.DiagramItems.ScreenFlow.StartNode>(x, StartTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.ScreenFlow.StartNode(p, n)), typeof(global::ElleRen.Core.DiagramItems.ScreenFlow.ConcreteStartNode), 960);
}
