// The tools that C4ToolCatalog names and no other file held: each places the element of its
// kind under the project's default name for it, or draws its connector between two elements.
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.DiagramItems.C4;

namespace ElleRen.Core.Diagramming.Tools.C4;

/// <summary>
/// The component, person, software system, container and deployment node tools share one shape:
/// arguments forwarded unchanged, plus a factory building the C4 model object from the project and
/// name handed in.
/// </summary>
public class ComponentTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelEntityTool<ConcreteC4Component, C4Component>(canvas, definition, parameters, (project, name) => new C4Component(project, name));

/// <summary>
/// The only ModelRelationTool in this file. Unlike the BPMN AssociationTool, it does not override
/// IsSymmetric.
/// </summary>
public class RelationshipTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelRelationTool<ConcreteC4Relationship, C4Relationship>(canvas, definition, parameters, (project, name) => new C4Relationship(project, name));

/// <summary>
/// C4Person pairs with ConcreteC4Person; each lambda call constructs a new model object.
/// </summary>
public class PersonTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelEntityTool<ConcreteC4Person, C4Person>(canvas, definition, parameters, (project, name) => new C4Person(project, name));

/// <summary>
/// SoftwareSystem follows the same forwarding pattern, with its own model and concrete types.
/// </summary>
public class SoftwareSystemTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelEntityTool<ConcreteC4SoftwareSystem, C4SoftwareSystem>(canvas, definition, parameters, (project, name) => new C4SoftwareSystem(project, name));

public class ContainerTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelEntityTool<ConcreteC4Container, C4Container>(canvas, definition, parameters, (project, name) => new C4Container(project, name));

/// <summary>
/// DeploymentNode has its own types; nothing is set beyond project and name.
/// </summary>
public class DeploymentNodeTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelEntityTool<ConcreteC4DeploymentNode, C4DeploymentNode>(canvas, definition, parameters, (project, name) => new C4DeploymentNode(project, name));
