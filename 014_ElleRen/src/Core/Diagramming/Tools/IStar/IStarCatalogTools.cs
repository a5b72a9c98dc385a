// The tools that IStarToolCatalog names and no other file held: each places the element of its
// kind under the project's default name for it, or draws its connector between two elements.
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.DiagramItems.IStar;

namespace ElleRen.Core.Diagramming.Tools.IStar;

/// <summary>
/// The base calls the factory with a project and a name, and the factory just returns a new
/// ActorBoundary. No Prepare or other override is given.
/// </summary>
public class ActorBoundaryTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelEntityTool<ConcreteActorBoundary, ActorBoundary>(canvas, definition, parameters, (project, name) => new ActorBoundary(project, name));

/// <summary>
/// Actor, Agent and Role each get their own tool and model type, even though they sit side by side
/// in the catalog.
/// </summary>
public class ActorTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelEntityTool<ConcreteActor, Actor>(canvas, definition, parameters, (project, name) => new Actor(project, name));

/// <summary>
/// The Agent factory constructs the model element only.
/// </summary>
public class AgentTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelEntityTool<ConcreteAgent, Agent>(canvas, definition, parameters, (project, name) => new Agent(project, name));

/// <summary>
/// The Goal tool adds nothing beyond its factory.
/// </summary>
public class GoalTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelEntityTool<ConcreteGoal, Goal>(canvas, definition, parameters, (project, name) => new Goal(project, name));

/// <summary>
/// The Quality factory returns a new Quality for the given project and name.
/// </summary>
public class QualityTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelEntityTool<ConcreteQuality, Quality>(canvas, definition, parameters, (project, name) => new Quality(project, name));

/// <summary>
/// The Role tool adds nothing beyond its factory.
/// </summary>
public class RoleTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelEntityTool<ConcreteRole, Role>(canvas, definition, parameters, (project, name) => new Role(project, name));

/// <summary>
/// The Resource factory constructs the model element only.
/// </summary>
public class ResourceTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelEntityTool<ConcreteResource, Resource>(canvas, definition, parameters, (project, name) => new Resource(project, name));

/// <summary>
/// Task is spelled out with global:: in both places, so the name cannot resolve to any other type
/// called Task that is visible here.
/// </summary>
public class TaskTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelEntityTool<ConcreteTask, global::ElleRen.Core.DiagramItems.IStar.Task>(canvas, definition, parameters, (project, name) => new global::ElleRen.Core.DiagramItems.IStar.Task(project, name));

/// <summary>
/// Association is the only tool in this file that overrides IsSymmetric. The other relation tools
/// keep whatever the base returns.
/// </summary>
public class AssociationTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelRelationTool<ConcreteAssociation, Association>(canvas, definition, parameters, (project, name) => new Association(project, name))
{
	/// <summary>
	/// Returns true unconditionally, whatever elements the connector joins.
	/// </summary>
	public override bool IsSymmetric() => true;
}

/// <summary>
/// The ContributionLink factory constructs the model element only.
/// </summary>
public class ContributionLinkTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelRelationTool<ConcreteContributionLink, ContributionLink>(canvas, definition, parameters, (project, name) => new ContributionLink(project, name));

/// <summary>
/// This DependencyTool is in the IStar namespace and has no Prepare override. The Dependency it
/// builds is therefore left exactly as its constructor made it.
/// </summary>
public class DependencyTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelRelationTool<ConcreteDependency, Dependency>(canvas, definition, parameters, (project, name) => new Dependency(project, name));

/// <summary>
/// The NeededBy tool adds nothing beyond its factory.
/// </summary>
public class NeededByTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelRelationTool<ConcreteNeededBy, NeededBy>(canvas, definition, parameters, (project, name) => new NeededBy(project, name));

/// <summary>
/// The Qualification factory returns a new Qualification for the given project and name.
/// </summary>
public class QualificationTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelRelationTool<ConcreteQualification, Qualification>(canvas, definition, parameters, (project, name) => new Qualification(project, name));

/// <summary>
/// The AND and OR refinements are two tools with two distinct model types, not one tool with a
/// parameter.
/// </summary>
public class RefinementAndTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelRelationTool<ConcreteRefinementAnd, RefinementAnd>(canvas, definition, parameters, (project, name) => new RefinementAnd(project, name));

/// <summary>
/// The RefinementOr tool adds nothing beyond its factory.
/// </summary>
public class RefinementOrTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelRelationTool<ConcreteRefinementOr, RefinementOr>(canvas, definition, parameters, (project, name) => new RefinementOr(project, name));
