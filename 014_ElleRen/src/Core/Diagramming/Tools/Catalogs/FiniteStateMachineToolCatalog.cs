/*
 * Declares the two finite state machine tools, which use the StateTool and TransitionTool classes
 * directly instead of the generic model tools and pass no model factory.
 */
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.DiagramItems.UmlObjects;
using ElleRen.Core.Diagramming.Tools.Uml;

namespace ElleRen.Core.Diagramming.Tools.Catalogs;

/// <summary>
/// Tools of the finite state machine diagram, with keys prefixed "FiniteStateMachine.".
/// </summary>
public class FiniteStateMachineToolCatalog : ToolCatalog
{
    /// <summary>
    /// In new StateTool the name is looked up as a type and means the class, while the argument
    /// StateTool means this field.
    /// </summary>
    public static readonly ToolDefinition StateTool = new(Default, "FiniteStateMachine.State", ToolType.Box,
        x => new StateTool(x, StateTool, new ToolParameters()), typeof(ConcreteUmlState), 1000);

    public static readonly ToolDefinition TransitionTool = new(Default, "FiniteStateMachine.Transition", ToolType.Relationship,
        x => new TransitionTool(x, TransitionTool, new ToolParameters()), typeof(ConcreteUmlTransition), 980);
}
