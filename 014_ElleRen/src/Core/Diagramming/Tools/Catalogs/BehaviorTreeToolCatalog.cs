/*
 * Declares the behavior-tree tool definitions as static readonly fields registered against
 * ToolCatalog.Default, in the same shape as the AUTOSAR catalog: identifier, ToolType, factory
 * lambda, concrete element type, null predicate and trailing integer. Eleven entries are boxes and
 * only ConnectorTool is a relationship. When invoked, each factory creates a tool with a fresh
 * ToolParameters and hands it its own definition.
 */
using System;
using ElleRen.Core.DiagramItems.BehaviorTrees;
using ElleRen.Core.Projecting;
using ElleRen.Core.Diagramming.Tools.BehaviorTree;

namespace ElleRen.Core.Diagramming.Tools.Catalogs
{
    /// <summary>
    /// Holds no instance state; callers reach the definitions through the static fields.
    /// </summary>
    public class BehaviorTreeToolCatalog : ToolCatalog
    {
        #region Tools
        /// <summary>
        /// Each field here has the same name as the tool class it constructs. In new
        /// AtomicCompositionTool(...) the name is looked up as a type, so it resolves to the tool
        /// class. The bare AtomicCompositionTool argument is an ordinary simple name, so it
        /// resolves to this static field.
        /// </summary>
        public static readonly ToolDefinition AtomicCompositionTool = new ToolDefinition(ToolCatalog.Default, "BehaviorTree.AtomicComposition", ToolType.Box, x => new AtomicCompositionTool(x, AtomicCompositionTool, new ToolParameters()), typeof(ConcreteAtomicComposition), (Func<IConcreteDiagramElement, Boolean>)null, 880);
        /// <summary>
        /// ConnectorTool is the only relationship entry in this catalog. Its identifier
        /// "BehaviorTree.Connector" differs from the AUTOSAR catalog's "Autosar.Connector" only by
        /// the prefix.
        /// </summary>
        public static readonly ToolDefinition ConnectorTool = new ToolDefinition(ToolCatalog.Default, "BehaviorTree.Connector", ToolType.Relationship, x => new ConnectorTool(x, ConnectorTool, new ToolParameters()), typeof(ConcreteConnector), (Func<IConcreteDiagramElement, Boolean>)null, 950);
        public static readonly ToolDefinition EmptyNodeTool = new ToolDefinition(ToolCatalog.Default, "BehaviorTree.EmptyNode", ToolType.Box, x => new EmptyNodeTool(x, EmptyNodeTool, new ToolParameters()), typeof(ConcreteEmptyNode), (Func<IConcreteDiagramElement, Boolean>)null, 450);
        public static readonly ToolDefinition EventTool = new ToolDefinition(ToolCatalog.Default, "BehaviorTree.Event", ToolType.Box, x => new EventTool(x, EventTool, new ToolParameters()), typeof(ConcreteEvent), (Func<IConcreteDiagramElement, Boolean>)null, 850);
        public static readonly ToolDefinition ExternalInputEventTool = new ToolDefinition(ToolCatalog.Default, "BehaviorTree.ExternalInputEvent", ToolType.Box, x => new ExternalInputEventTool(x, ExternalInputEventTool, new ToolParameters()), typeof(ConcreteExternalInputEvent), (Func<IConcreteDiagramElement, Boolean>)null, 720);
        public static readonly ToolDefinition ExternalOutputEventTool = new ToolDefinition(ToolCatalog.Default, "BehaviorTree.ExternalOutputEvent", ToolType.Box, x => new ExternalOutputEventTool(x, ExternalOutputEventTool, new ToolParameters()), typeof(ConcreteExternalOutputEvent), (Func<IConcreteDiagramElement, Boolean>)null, 700);
        /// <summary>
        /// The lambda captures the GuardTool field, not its value. The self-reference is therefore
        /// read only when the factory runs, after static initialization has assigned the field.
        /// </summary>
        public static readonly ToolDefinition GuardTool = new ToolDefinition(ToolCatalog.Default, "BehaviorTree.Guard", ToolType.Box, x => new GuardTool(x, GuardTool, new ToolParameters()), typeof(ConcreteGuard), (Func<IConcreteDiagramElement, Boolean>)null, 830);
        public static readonly ToolDefinition InternalInputEventTool = new ToolDefinition(ToolCatalog.Default, "BehaviorTree.InternalInputEvent", ToolType.Box, x => new InternalInputEventTool(x, InternalInputEventTool, new ToolParameters()), typeof(ConcreteInternalInputEvent), (Func<IConcreteDiagramElement, Boolean>)null, 680);
        public static readonly ToolDefinition InternalOutputEventTool = new ToolDefinition(ToolCatalog.Default, "BehaviorTree.InternalOutputEvent", ToolType.Box, x => new InternalOutputEventTool(x, InternalOutputEventTool, new ToolParameters()), typeof(ConcreteInternalOutputEvent), (Func<IConcreteDiagramElement, Boolean>)null, 660);
        public static readonly ToolDefinition SelectionTool = new ToolDefinition(ToolCatalog.Default, "BehaviorTree.Selection", ToolType.Box, x => new SelectionTool(x, SelectionTool, new ToolParameters()), typeof(ConcreteSelection), (Func<IConcreteDiagramElement, Boolean>)null, 900);
        public static readonly ToolDefinition StateRealizationTool = new ToolDefinition(ToolCatalog.Default, "BehaviorTree.StateRealization", ToolType.Box, x => new StateRealizationTool(x, StateRealizationTool, new ToolParameters()), typeof(ConcreteStateRealization), (Func<IConcreteDiagramElement, Boolean>)null, 920);
        /// <summary>
        /// As in every entry, the explicit delegate cast on null selects the constructor parameter
        /// of type Func&lt;IConcreteDiagramElement, Boolean&gt; and supplies no predicate.
        /// </summary>
        public static readonly ToolDefinition SystemStateRealizationTool = new ToolDefinition(ToolCatalog.Default, "BehaviorTree.SystemStateRealization", ToolType.Box, x => new SystemStateRealizationTool(x, SystemStateRealizationTool, new ToolParameters()), typeof(ConcreteSystemStateRealization), (Func<IConcreteDiagramElement, Boolean>)null, 800);
        #endregion
    }
}
