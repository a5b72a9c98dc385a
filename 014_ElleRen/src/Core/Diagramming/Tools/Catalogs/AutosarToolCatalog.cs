/*
 * Declares the AUTOSAR tool definitions as static readonly fields, each built once when the class
 * is statically initialized and registered against ToolCatalog.Default. Each definition pairs a
 * string identifier, a ToolType, a factory lambda that creates the live tool object, the concrete
 * diagram element type the tool produces, a null element predicate and a trailing integer.
 * Thirteen definitions use ToolType.Box and four use ToolType.Relationship. A factory lambda runs
 * only when a caller invokes it, so the catalog itself holds no tool instances.
 */
using System;
using ElleRen.Core.DiagramItems.Autosar;
using ElleRen.Core.Projecting;
using ElleRen.Core.Diagramming.Tools.Autosar;

namespace ElleRen.Core.Diagramming.Tools.Catalogs
{
    /// <summary>
    /// Derives from ToolCatalog but adds only static fields, so the definitions exist without any
    /// instance of this class being created.
    /// </summary>
    public class AutosarToolCatalog : ToolCatalog
    {
        #region Tools
        /// <summary>
        /// The factory reads the AtomicSoftwareComponentTool field inside that field's own
        /// initializer. This works because the lambda captures the static field rather than its
        /// value at that moment, and the field is assigned as soon as this initializer finishes,
        /// before the lambda can run. Each call builds a fresh ToolParameters, so tools created
        /// from one definition do not share a parameter object.
        /// </summary>
        public static readonly ToolDefinition AtomicSoftwareComponentTool = new ToolDefinition(ToolCatalog.Default, "Autosar.AtomicSoftwareComponent", ToolType.Box, x => new AsAtomicSoftwareComponentTool(x, AtomicSoftwareComponentTool, new ToolParameters()), typeof(ConcreteAsAtomicSoftwareComponent), (Func<IConcreteDiagramElement, Boolean>)null, 950);
        /// <summary>
        /// The (Func&lt;IConcreteDiagramElement, Boolean&gt;) cast gives null a type, so the
        /// constructor call binds to the parameter of that delegate type. No filtering predicate is
        /// supplied here or in any other entry.
        /// </summary>
        public static readonly ToolDefinition CompositionTool = new ToolDefinition(ToolCatalog.Default, "Autosar.Composition", ToolType.Box, x => new AsCompositionTool(x, CompositionTool, new ToolParameters()), typeof(ConcreteAsComposition), (Func<IConcreteDiagramElement, Boolean>)null, 940);
        public static readonly ToolDefinition SensorActuatorSoftwareComponentTool = new ToolDefinition(ToolCatalog.Default, "Autosar.SensorActuatorSoftwareComponent", ToolType.Box, x => new AsSensorActuatorComponentTool(x, SensorActuatorSoftwareComponentTool, new ToolParameters()), typeof(ConcreteAsSensorActuatorComponent), (Func<IConcreteDiagramElement, Boolean>)null, 850);
        public static readonly ToolDefinition EcuInstanceTool = new ToolDefinition(ToolCatalog.Default, "Autosar.EcuInstance", ToolType.Box, x => new AsEcuInstanceTool(x, EcuInstanceTool, new ToolParameters()), typeof(ConcreteAsEcuInstance), (Func<IConcreteDiagramElement, Boolean>)null, 780);
        public static readonly ToolDefinition EcuPortTool = new ToolDefinition(ToolCatalog.Default, "Autosar.EcuPort", ToolType.Box, x => new AsEcuPortTool(x, EcuPortTool, new ToolParameters()), typeof(ConcreteAsEcuPort), (Func<IConcreteDiagramElement, Boolean>)null, 730);
        public static readonly ToolDefinition InterRunnableVariableTool = new ToolDefinition(ToolCatalog.Default, "Autosar.InterRunnableVariable", ToolType.Box, x => new AsInterRunnableVariableTool(x, InterRunnableVariableTool, new ToolParameters()), typeof(ConcreteAsInterRunnableVariable), (Func<IConcreteDiagramElement, Boolean>)null, 520);
        public static readonly ToolDefinition RunnableEntityTool = new ToolDefinition(ToolCatalog.Default, "Autosar.RunnableEntity", ToolType.Box, x => new AsRunnableEntityTool(x, RunnableEntityTool, new ToolParameters()), typeof(ConcreteAsRunnableEntity), (Func<IConcreteDiagramElement, Boolean>)null, 820);
        /// <summary>
        /// Connector, InterfaceConnector, ConnectionToBus and CommunicationCluster are the only
        /// entries declared with ToolType.Relationship. The element type each one produces is still
        /// passed in the same position as for the box entries.
        /// </summary>
        public static readonly ToolDefinition ConnectorTool = new ToolDefinition(ToolCatalog.Default, "Autosar.Connector", ToolType.Relationship, x => new AsConnectorTool(x, ConnectorTool, new ToolParameters()), typeof(ConcreteAsConnector), (Func<IConcreteDiagramElement, Boolean>)null, 930);
        public static readonly ToolDefinition InterfaceConnectorTool = new ToolDefinition(ToolCatalog.Default, "Autosar.InterfaceConnector", ToolType.Relationship, x => new AsInterfaceConnectorTool(x, InterfaceConnectorTool, new ToolParameters()), typeof(ConcreteAsInterfaceConnector), (Func<IConcreteDiagramElement, Boolean>)null, 860);
        public static readonly ToolDefinition ConnectionToBusTool = new ToolDefinition(ToolCatalog.Default, "Autosar.ConnectionToBus", ToolType.Relationship, x => new AsConnectionToBusTool(x, ConnectionToBusTool, new ToolParameters()), typeof(ConcreteAsConnectionToBus), (Func<IConcreteDiagramElement, Boolean>)null, 700);
        public static readonly ToolDefinition CommunicationClusterTool = new ToolDefinition(ToolCatalog.Default, "Autosar.CommunicationCluster", ToolType.Relationship, x => new AsCommunicationClusterTool(x, CommunicationClusterTool, new ToolParameters()), typeof(ConcreteAsCommunicationCluster), (Func<IConcreteDiagramElement, Boolean>)null, 680);
        /// <summary>
        /// Every identifier starts with the "Autosar." prefix, which keeps it distinct from the
        /// behavior-tree catalog's identifiers. For example, "Autosar.Connector" differs from
        /// "BehaviorTree.Connector" even though both classes name the field ConnectorTool.
        /// </summary>
        public static readonly ToolDefinition ClientServerPortTool = new ToolDefinition(ToolCatalog.Default, "Autosar.ClientServerPort", ToolType.Box, x => new AsClientServerPortTool(x, ClientServerPortTool, new ToolParameters()), typeof(ConcreteAsClientServerPort), (Func<IConcreteDiagramElement, Boolean>)null, 880);
        public static readonly ToolDefinition ModeSwitchPortTool = new ToolDefinition(ToolCatalog.Default, "Autosar.ModeSwitchPort", ToolType.Box, x => new AsModeSwitchPortTool(x, ModeSwitchPortTool, new ToolParameters()), typeof(ConcreteAsModeSwitchPort), (Func<IConcreteDiagramElement, Boolean>)null, 620);
        public static readonly ToolDefinition NvDataPortTool = new ToolDefinition(ToolCatalog.Default, "Autosar.NvDataPort", ToolType.Box, x => new AsNvDataPortTool(x, NvDataPortTool, new ToolParameters()), typeof(ConcreteAsNvDataPort), (Func<IConcreteDiagramElement, Boolean>)null, 560);
        public static readonly ToolDefinition ParameterPortTool = new ToolDefinition(ToolCatalog.Default, "Autosar.ParameterPort", ToolType.Box, x => new AsParameterPortTool(x, ParameterPortTool, new ToolParameters()), typeof(ConcreteAsParameterPort), (Func<IConcreteDiagramElement, Boolean>)null, 600);
        public static readonly ToolDefinition SenderReceiverPortTool = new ToolDefinition(ToolCatalog.Default, "Autosar.SenderReceiverPort", ToolType.Box, x => new AsSenderReceiverPortTool(x, SenderReceiverPortTool, new ToolParameters()), typeof(ConcreteAsSenderReceiverPort), (Func<IConcreteDiagramElement, Boolean>)null, 900);
        /// <summary>
        /// All entries share one shape: the factory passes its own field back as the definition
        /// argument and creates a new ToolParameters. Each identifier string in this class is
        /// distinct from the others.
        /// </summary>
        public static readonly ToolDefinition TriggerPortTool = new ToolDefinition(ToolCatalog.Default, "Autosar.TriggerPort", ToolType.Box, x => new AsTriggerPortTool(x, TriggerPortTool, new ToolParameters()), typeof(ConcreteAsTriggerPort), (Func<IConcreteDiagramElement, Boolean>)null, 540);
        #endregion
    }
}
