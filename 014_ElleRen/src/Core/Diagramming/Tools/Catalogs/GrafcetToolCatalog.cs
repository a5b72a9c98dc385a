/*
 * Declares the GRAFCET toolbox as static ToolDefinition fields whose numbers fall by 10 from 1000
 * to 840 in declaration order. Two entries, the action connector and the transition, are
 * Relationship tools built with ModelRelationTool. Every other entry is a Box built with
 * ModelEntityTool. Each factory hands its own field to the tool it creates and constructs the
 * model item through a (p, n) lambda. The last five entries reuse the GrafcetAction types and
 * differ from ActionTool only in their key and in the ActionType their lambda assigns.
 */
using ElleRen.Core.Diagramming.Tools.Base;

namespace ElleRen.Core.Diagramming.Tools.Catalogs;

/// <summary>
/// Tools of the GRAFCET diagram, with keys prefixed "Grafcet.".
/// </summary>
public class GrafcetToolCatalog : ToolCatalog
{
    /// <summary>
    /// Relationship entries use ModelRelationTool instead of ModelEntityTool but take the same
    /// arguments in the same order: x, the definition itself, a parameters object and the item
    /// factory.
    /// </summary>
    public static readonly ToolDefinition ActionConnectorTool = new(Default, "Grafcet.ActionConnector", ToolType.Relationship,
        x => new ModelRelationTool<global::ElleRen.Core.DiagramItems.Grafcet.ConcreteGrafcetActionConnector, global::ElleRen.Core.DiagramItems.Grafcet.GrafcetActionConnector>(x, ActionConnectorTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Grafcet.GrafcetActionConnector(p, n)), typeof(global::ElleRen.Core.DiagramItems.Grafcet.ConcreteGrafcetActionConnector), 1000);

    /// <summary>
    /// Builds GrafcetAction with no ActionType assignment, so the item keeps whatever ActionType
    /// its constructor leaves. The five typed action entries at the end share this item type and
    /// ConcreteGrafcetAction.
    /// </summary>
    public static readonly ToolDefinition ActionTool = new(Default, "Grafcet.Action", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Grafcet.ConcreteGrafcetAction, global::ElleRen.Core.DiagramItems.Grafcet.GrafcetAction>(x, ActionTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Grafcet.GrafcetAction(p, n)), typeof(global::ElleRen.Core.DiagramItems.Grafcet.ConcreteGrafcetAction), 990);

    /// <summary>
    /// And (980) and Or (920) are separate item types, each with its own Concrete counterpart.
    /// </summary>
    public static readonly ToolDefinition AndTool = new(Default, "Grafcet.And", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Grafcet.ConcreteGrafcetAnd, global::ElleRen.Core.DiagramItems.Grafcet.GrafcetAnd>(x, AndTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Grafcet.GrafcetAnd(p, n)), typeof(global::ElleRen.Core.DiagramItems.Grafcet.ConcreteGrafcetAnd), 980);

    /// <summary>
    /// EnclosingStep and InitialEnclosingStep build different types, and neither is
    /// GrafcetInitialStep.
    /// </summary>
    public static readonly ToolDefinition EnclosingStepTool = new(Default, "Grafcet.EnclosingStep", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Grafcet.ConcreteGrafcetEnclosingStep, global::ElleRen.Core.DiagramItems.Grafcet.GrafcetEnclosingStep>(x, EnclosingStepTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Grafcet.GrafcetEnclosingStep(p, n)), typeof(global::ElleRen.Core.DiagramItems.Grafcet.ConcreteGrafcetEnclosingStep), 970);

    public static readonly ToolDefinition InitialEnclosingStepTool = new(Default, "Grafcet.InitialEnclosingStep", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Grafcet.ConcreteGrafcetInitialEnclosingStep, global::ElleRen.Core.DiagramItems.Grafcet.GrafcetInitialEnclosingStep>(x, InitialEnclosingStepTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Grafcet.GrafcetInitialEnclosingStep(p, n)), typeof(global::ElleRen.Core.DiagramItems.Grafcet.ConcreteGrafcetInitialEnclosingStep), 960);

    /// <summary>
    /// InitialStep (950) and RegularStep (910) are distinct types; the initial variant is not a
    /// flag on the regular step.
    /// </summary>
    public static readonly ToolDefinition InitialStepTool = new(Default, "Grafcet.InitialStep", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Grafcet.ConcreteGrafcetInitialStep, global::ElleRen.Core.DiagramItems.Grafcet.GrafcetInitialStep>(x, InitialStepTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Grafcet.GrafcetInitialStep(p, n)), typeof(global::ElleRen.Core.DiagramItems.Grafcet.ConcreteGrafcetInitialStep), 950);

    public static readonly ToolDefinition JumpTool = new(Default, "Grafcet.Jump", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Grafcet.ConcreteGrafcetJump, global::ElleRen.Core.DiagramItems.Grafcet.GrafcetJump>(x, JumpTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Grafcet.GrafcetJump(p, n)), typeof(global::ElleRen.Core.DiagramItems.Grafcet.ConcreteGrafcetJump), 940);

    /// <summary>
    /// MacroStep and TaskStep are separate Box entries with their own item types.
    /// </summary>
    public static readonly ToolDefinition MacroStepTool = new(Default, "Grafcet.MacroStep", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Grafcet.ConcreteGrafcetMacroStep, global::ElleRen.Core.DiagramItems.Grafcet.GrafcetMacroStep>(x, MacroStepTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Grafcet.GrafcetMacroStep(p, n)), typeof(global::ElleRen.Core.DiagramItems.Grafcet.ConcreteGrafcetMacroStep), 930);

    public static readonly ToolDefinition OrTool = new(Default, "Grafcet.Or", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Grafcet.ConcreteGrafcetOr, global::ElleRen.Core.DiagramItems.Grafcet.GrafcetOr>(x, OrTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Grafcet.GrafcetOr(p, n)), typeof(global::ElleRen.Core.DiagramItems.Grafcet.ConcreteGrafcetOr), 920);

    public static readonly ToolDefinition RegularStepTool = new(Default, "Grafcet.RegularStep", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Grafcet.ConcreteGrafcetRegularStep, global::ElleRen.Core.DiagramItems.Grafcet.GrafcetRegularStep>(x, RegularStepTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Grafcet.GrafcetRegularStep(p, n)), typeof(global::ElleRen.Core.DiagramItems.Grafcet.ConcreteGrafcetRegularStep), 910);

    public static readonly ToolDefinition TaskStepTool = new(Default, "Grafcet.TaskStep", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Grafcet.ConcreteGrafcetTaskStep, global::ElleRen.Core.DiagramItems.Grafcet.GrafcetTaskStep>(x, TaskStepTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Grafcet.GrafcetTaskStep(p, n)), typeof(global::ElleRen.Core.DiagramItems.Grafcet.ConcreteGrafcetTaskStep), 900);

    /// <summary>
    /// The second Relationship entry, built with ModelRelationTool. TransitionTool ends the run of
    /// fields declared in ordinal order of name, from ActionConnectorTool to here; the action
    /// variants after it take the next values, 880 to 840.
    /// </summary>
    public static readonly ToolDefinition TransitionTool = new(Default, "Grafcet.Transition", ToolType.Relationship,
        x => new ModelRelationTool<global::ElleRen.Core.DiagramItems.Grafcet.ConcreteGrafcetTransition, global::ElleRen.Core.DiagramItems.Grafcet.GrafcetTransition>(x, TransitionTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Grafcet.GrafcetTransition(p, n)), typeof(global::ElleRen.Core.DiagramItems.Grafcet.ConcreteGrafcetTransition), 890);

    /// <summary>
    /// The object initializer sets ActionType to Conditional only after GrafcetAction(p, n) has
    /// returned, so any work the constructor does runs before that assignment. The Type argument is
    /// the same as ActionTool's, so only the key Grafcet.ConditionalAction and this factory tell
    /// the two apart.
    /// </summary>
    public static readonly ToolDefinition ConditionalAction = new(Default, "Grafcet.ConditionalAction", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Grafcet.ConcreteGrafcetAction, global::ElleRen.Core.DiagramItems.Grafcet.GrafcetAction>(x, ConditionalAction, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Grafcet.GrafcetAction(p, n) { ActionType = global::ElleRen.Core.DiagramItems.Grafcet.ActionType.Conditional }), typeof(global::ElleRen.Core.DiagramItems.Grafcet.ConcreteGrafcetAction), 880);

    /// <summary>
    /// Same item and Concrete types as ActionTool; the initializer sets ActionType to ForcingOrder.
    /// </summary>
    public static readonly ToolDefinition ForcingOrderActionTool = new(Default, "Grafcet.ForcingOrderAction", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Grafcet.ConcreteGrafcetAction, global::ElleRen.Core.DiagramItems.Grafcet.GrafcetAction>(x, ForcingOrderActionTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Grafcet.GrafcetAction(p, n) { ActionType = global::ElleRen.Core.DiagramItems.Grafcet.ActionType.ForcingOrder }), typeof(global::ElleRen.Core.DiagramItems.Grafcet.ConcreteGrafcetAction), 870);

    /// <summary>
    /// Uses the shared GrafcetAction factory and sets ActionType to OnActivation at 860.
    /// </summary>
    public static readonly ToolDefinition OnActivationActionTool = new(Default, "Grafcet.OnActivationAction", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Grafcet.ConcreteGrafcetAction, global::ElleRen.Core.DiagramItems.Grafcet.GrafcetAction>(x, OnActivationActionTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Grafcet.GrafcetAction(p, n) { ActionType = global::ElleRen.Core.DiagramItems.Grafcet.ActionType.OnActivation }), typeof(global::ElleRen.Core.DiagramItems.Grafcet.ConcreteGrafcetAction), 860);

    /// <summary>
    /// Uses the shared GrafcetAction factory and sets ActionType to OnDeactivation at 850.
    /// </summary>
    public static readonly ToolDefinition OnDeactivationActionTool = new(Default, "Grafcet.OnDeactivationAction", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Grafcet.ConcreteGrafcetAction, global::ElleRen.Core.DiagramItems.Grafcet.GrafcetAction>(x, OnDeactivationActionTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Grafcet.GrafcetAction(p, n) { ActionType = global::ElleRen.Core.DiagramItems.Grafcet.ActionType.OnDeactivation }), typeof(global::ElleRen.Core.DiagramItems.Grafcet.ConcreteGrafcetAction), 850);

    /// <summary>
    /// The last action variant, at 840; it sets ActionType to OnEvent. A further action type needs
    /// its own key and initializer in the same way.
    /// </summary>
    public static readonly ToolDefinition OnEventActionTool = new(Default, "Grafcet.OnEventAction", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Grafcet.ConcreteGrafcetAction, global::ElleRen.Core.DiagramItems.Grafcet.GrafcetAction>(x, OnEventActionTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Grafcet.GrafcetAction(p, n) { ActionType = global::ElleRen.Core.DiagramItems.Grafcet.ActionType.OnEvent }), typeof(global::ElleRen.Core.DiagramItems.Grafcet.ConcreteGrafcetAction), 840);
}
