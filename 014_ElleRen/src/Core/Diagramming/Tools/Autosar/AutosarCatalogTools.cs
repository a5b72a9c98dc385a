// The tools that AutosarToolCatalog names and no other file held: each places the element of its
// kind under the project's default name for it, or draws its connector between two elements.
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.DiagramItems.Autosar;

namespace ElleRen.Core.Diagramming.Tools.Autosar;

/// <summary>
/// Passes no default stereotype, so unlike most ArchiMate element tools it adds no layer label.
/// Only the stereotypes in its parameters apply.
/// </summary>
public class AsAtomicSoftwareComponentTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelEntityTool<ConcreteAsAtomicSoftwareComponent, AsAtomicSoftwareComponent>(canvas, definition, parameters, (project, name) => new AsAtomicSoftwareComponent(project, name));

/// <summary>
/// The composition is made under the project's default name for AsComposition and sized by
/// SetDefaultSize before it is placed.
/// </summary>
public class AsCompositionTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelEntityTool<ConcreteAsComposition, AsComposition>(canvas, definition, parameters, (project, name) => new AsComposition(project, name));

/// <summary>
/// Built the same way as the other component tools, with no stereotype of its own.
/// </summary>
public class AsSensorActuatorComponentTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelEntityTool<ConcreteAsSensorActuatorComponent, AsSensorActuatorComponent>(canvas, definition, parameters, (project, name) => new AsSensorActuatorComponent(project, name));

/// <summary>
/// The ECU instance is made with empty bounds, so SetDefaultSize gives it its only size until it is
/// placed.
/// </summary>
public class AsEcuInstanceTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelEntityTool<ConcreteAsEcuInstance, AsEcuInstance>(canvas, definition, parameters, (project, name) => new AsEcuInstance(project, name));

/// <summary>
/// The port element is built the same way as the components, as an entity tool and not as a
/// relation.
/// </summary>
public class AsEcuPortTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelEntityTool<ConcreteAsEcuPort, AsEcuPort>(canvas, definition, parameters, (project, name) => new AsEcuPort(project, name));

/// <summary>
/// An entity tool with no Prepare override, so the model element keeps what its constructor sets.
/// </summary>
public class AsInterRunnableVariableTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelEntityTool<ConcreteAsInterRunnableVariable, AsInterRunnableVariable>(canvas, definition, parameters, (project, name) => new AsInterRunnableVariable(project, name));

/// <summary>
/// Built the same way as the other entity tools, with no stereotype of its own.
/// </summary>
public class AsRunnableEntityTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelEntityTool<ConcreteAsRunnableEntity, AsRunnableEntity>(canvas, definition, parameters, (project, name) => new AsRunnableEntity(project, name));

/// <summary>
/// A relation tool: its model element gets an empty name, not a default one, and IsSymmetric
/// returns false.
/// </summary>
public class AsConnectorTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelRelationTool<ConcreteAsConnector, AsConnector>(canvas, definition, parameters, (project, name) => new AsConnector(project, name));

/// <summary>
/// Gets an empty name and is not symmetric, and since nothing overrides CanBeItemInRelation, the
/// base check decides its ends.
/// </summary>
public class AsInterfaceConnectorTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelRelationTool<ConcreteAsInterfaceConnector, AsInterfaceConnector>(canvas, definition, parameters, (project, name) => new AsInterfaceConnector(project, name));

/// <summary>
/// Gets an empty name and keeps the base end check, like the other AUTOSAR connectors.
/// </summary>
public class AsConnectionToBusTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelRelationTool<ConcreteAsConnectionToBus, AsConnectionToBus>(canvas, definition, parameters, (project, name) => new AsConnectionToBus(project, name));

/// <summary>
/// Even though the name reads as a cluster, this is a relation tool, so it draws a connector
/// between two elements rather than placing a box.
/// </summary>
public class AsCommunicationClusterTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelRelationTool<ConcreteAsCommunicationCluster, AsCommunicationCluster>(canvas, definition, parameters, (project, name) => new AsCommunicationCluster(project, name));

/// <summary>
/// The first of six port tools. Each one places its port as an entity at the default size.
/// </summary>
public class AsClientServerPortTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelEntityTool<ConcreteAsClientServerPort, AsClientServerPort>(canvas, definition, parameters, (project, name) => new AsClientServerPort(project, name));

/// <summary>
/// Built the same way as the client-server port tool.
/// </summary>
public class AsModeSwitchPortTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelEntityTool<ConcreteAsModeSwitchPort, AsModeSwitchPort>(canvas, definition, parameters, (project, name) => new AsModeSwitchPort(project, name));

/// <summary>
/// Built the same way as the other port tools, with no Prepare override.
/// </summary>
public class AsNvDataPortTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelEntityTool<ConcreteAsNvDataPort, AsNvDataPort>(canvas, definition, parameters, (project, name) => new AsNvDataPort(project, name));

/// <summary>
/// Built the same way as the other port tools.
/// </summary>
public class AsParameterPortTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelEntityTool<ConcreteAsParameterPort, AsParameterPort>(canvas, definition, parameters, (project, name) => new AsParameterPort(project, name));

/// <summary>
/// Built the same way as the other port tools, with no default stereotype.
/// </summary>
public class AsSenderReceiverPortTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelEntityTool<ConcreteAsSenderReceiverPort, AsSenderReceiverPort>(canvas, definition, parameters, (project, name) => new AsSenderReceiverPort(project, name));

/// <summary>
/// The last port tool, built the same way as the others.
/// </summary>
public class AsTriggerPortTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelEntityTool<ConcreteAsTriggerPort, AsTriggerPort>(canvas, definition, parameters, (project, name) => new AsTriggerPort(project, name));
