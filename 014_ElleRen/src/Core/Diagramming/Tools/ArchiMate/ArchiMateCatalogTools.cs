// The tools that ArchiMateToolCatalog names and no other file held: each places the element of its
// kind under the project's default name for it, or draws its connector between two elements.
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.DiagramItems.Archimate;
using ElleRen.Core.Projecting;
using ElleRen.Core.DiagramItems.Archimate.Nodes;
using ElleRen.Core.DiagramItems.Archimate.Relationships;

namespace ElleRen.Core.Diagramming.Tools.ArchiMate;

/// <summary>
/// The tool gets the "business" stereotype only when its parameters carry no stereotype or one with
/// an empty name, because ModelEntityTool makes that check in its constructor.
/// </summary>
public class ArchContractTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelEntityTool<ConcreteArchContract, ArchContract>(canvas, definition, parameters, (project, name) => new ArchContract(project, name), "business");

/// <summary>
/// Gets the "motivation" stereotype under the same rule, so a named stereotype in the parameters
/// keeps it off.
/// </summary>
public class ArchOutcomeTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelEntityTool<ConcreteArchOutcome, ArchOutcome>(canvas, definition, parameters, (project, name) => new ArchOutcome(project, name), "motivation");

/// <summary>
/// One of four tools, with capability, course of action and value stream, that share the "strategy"
/// stereotype.
/// </summary>
public class ArchResourceTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelEntityTool<ConcreteArchResource, ArchResource>(canvas, definition, parameters, (project, name) => new ArchResource(project, name), "strategy");

/// <summary>
/// Gets "strategy" unless its parameters name a stereotype.
/// </summary>
public class ArchCapabilityTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelEntityTool<ConcreteArchCapability, ArchCapability>(canvas, definition, parameters, (project, name) => new ArchCapability(project, name), "strategy");

/// <summary>
/// Gets "strategy" under the same rule.
/// </summary>
public class ArchCourseOfActionTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelEntityTool<ConcreteArchCourseOfAction, ArchCourseOfAction>(canvas, definition, parameters, (project, name) => new ArchCourseOfAction(project, name), "strategy");

/// <summary>
/// Gets "strategy" under the same rule. The element still gets its size from SetDefaultSize before
/// it is placed.
/// </summary>
public class ArchValueStreamTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelEntityTool<ConcreteArchValueStream, ArchValueStream>(canvas, definition, parameters, (project, name) => new ArchValueStream(project, name), "strategy");

/// <summary>
/// One of four tools, with facility, distribution network and material, that share the "physical"
/// stereotype.
/// </summary>
public class ArchEquipmentTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelEntityTool<ConcreteArchEquipment, ArchEquipment>(canvas, definition, parameters, (project, name) => new ArchEquipment(project, name), "physical");

/// <summary>
/// Gets "physical" unless its parameters name a stereotype.
/// </summary>
public class ArchFacilityTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelEntityTool<ConcreteArchFacility, ArchFacility>(canvas, definition, parameters, (project, name) => new ArchFacility(project, name), "physical");

/// <summary>
/// Gets "physical" under the same rule.
/// </summary>
public class ArchDistributionNetworkTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelEntityTool<ConcreteArchDistributionNetwork, ArchDistributionNetwork>(canvas, definition, parameters, (project, name) => new ArchDistributionNetwork(project, name), "physical");

/// <summary>
/// Gets "physical" under the same rule.
/// </summary>
public class ArchMaterialTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelEntityTool<ConcreteArchMaterial, ArchMaterial>(canvas, definition, parameters, (project, name) => new ArchMaterial(project, name), "physical");

/// <summary>
/// Passes no default stereotype, so the constructor adds no layer label to a grouping, whatever its
/// parameters hold.
/// </summary>
public class ArchGroupingTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelEntityTool<ConcreteArchGrouping, ArchGrouping>(canvas, definition, parameters, (project, name) => new ArchGrouping(project, name));

/// <summary>
/// The influence relationship is made with an empty name and is directed, since ModelRelationTool
/// returns false from IsSymmetric.
/// </summary>
public class ArchInfluenceTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelRelationTool<ConcreteArchInfluence, ArchInfluence>(canvas, definition, parameters, (project, name) => new ArchInfluence(project, name))
{
	/// <summary>
	/// Returns false for any model element that is not an IArchEntity, so this tool narrows the
	/// items it accepts, unlike the AUTOSAR connector tools, which keep the base check.
	/// </summary>
	protected override bool CanBeItemInRelation(IModelElement item) => item is IArchEntity;
}

/// <summary>
/// The serving relationship is made with an empty name and, like influence, is not symmetric.
/// </summary>
public class ArchServingTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelRelationTool<ConcreteArchServing, ArchServing>(canvas, definition, parameters, (project, name) => new ArchServing(project, name))
{
	/// <summary>
	/// Uses the same IArchEntity test as the influence tool, so both connectors accept the same
	/// items.
	/// </summary>
	protected override bool CanBeItemInRelation(IModelElement item) => item is IArchEntity;
}
