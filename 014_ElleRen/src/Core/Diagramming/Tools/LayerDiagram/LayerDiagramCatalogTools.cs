// The tools that LayerToolCatalog names and no other file held: each places the element of its
// kind under the project's default name for it, or draws its connector between two elements.
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.DiagramItems.LayerDiagram;

namespace ElleRen.Core.Diagramming.Tools.LayerDiagram;

/// <summary>
/// This Layer is the layer diagram's own type, separate from the ComputerNetwork LayerTool of the
/// same name.
/// </summary>
public class LayerTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelEntityTool<ConcreteLayer, Layer>(canvas, definition, parameters, (project, name) => new Layer(project, name));

/// <summary>
/// The Tier factory constructs the model element only.
/// </summary>
public class TierTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelEntityTool<ConcreteTier, Tier>(canvas, definition, parameters, (project, name) => new Tier(project, name));

/// <summary>
/// The Group tool adds nothing beyond its factory.
/// </summary>
public class GroupTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelEntityTool<ConcreteGroup, Group>(canvas, definition, parameters, (project, name) => new Group(project, name));

/// <summary>
/// The Component factory returns a new Component for the given project and name.
/// </summary>
public class ComponentTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelEntityTool<ConcreteComponent, Component>(canvas, definition, parameters, (project, name) => new Component(project, name));

/// <summary>
/// The Responsibility tool adds nothing beyond its factory.
/// </summary>
public class ResponsibilityTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelEntityTool<ConcreteResponsibility, Responsibility>(canvas, definition, parameters, (project, name) => new Responsibility(project, name));

/// <summary>
/// Three tools in this file build the same Dependency type through identical factories. They differ
/// only in the DependencyType their Prepare sets and in whether they override IsSymmetric.
/// </summary>
public class DependencyTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelRelationTool<ConcreteDependency, Dependency>(canvas, definition, parameters, (project, name) => new Dependency(project, name))
{
	/// <summary>
	/// Prepare receives the item the factory has just built. Any DependencyType the Dependency
	/// constructor chose is replaced here.
	/// </summary>
	protected override void Prepare(Dependency item)
	{
		// Unlike the other two dependency tools, this one does not override IsSymmetric, so the
		// directional variant keeps the base's answer.
		item.DependencyType = DependencyType.Directional;
	}
}

/// <summary>
/// Same concrete and model types as DependencyTool; only the values set below differ.
/// </summary>
public class BidirectionalDependencyTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelRelationTool<ConcreteDependency, Dependency>(canvas, definition, parameters, (project, name) => new Dependency(project, name))
{
	/// <summary>
	/// Runs on the freshly built Dependency, as in the directional tool.
	/// </summary>
	protected override void Prepare(Dependency item)
	{
		// Overwrites the type with Bidirectional.
		item.DependencyType = DependencyType.Bidirectional;
	}

	/// <summary>
	/// Returns true always, the same answer as the unspecified variant gives.
	/// </summary>
	public override bool IsSymmetric() => true;
}

/// <summary>
/// The third Dependency variant, again sharing the concrete and model types.
/// </summary>
public class UnspecifiedDependencyTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelRelationTool<ConcreteDependency, Dependency>(canvas, definition, parameters, (project, name) => new Dependency(project, name))
{
	/// <summary>
	/// Runs on the freshly built Dependency, as in the other two variants.
	/// </summary>
	protected override void Prepare(Dependency item)
	{
		// Overwrites the type with Unspecified.
		item.DependencyType = DependencyType.Unspecified;
	}

	/// <summary>
	/// Returns true always, just as the bidirectional variant does.
	/// </summary>
	public override bool IsSymmetric() => true;
}

/// <summary>
/// The Brace factory constructs the model element only.
/// </summary>
public class BraceTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelEntityTool<ConcreteBrace, Brace>(canvas, definition, parameters, (project, name) => new Brace(project, name));

/// <summary>
/// OrTool builds an OrSeparator, so it is looked up by that type pair (ConcreteOrSeparator,
/// OrSeparator) rather than by its own name.
/// </summary>
public class OrTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelEntityTool<ConcreteOrSeparator, OrSeparator>(canvas, definition, parameters, (project, name) => new OrSeparator(project, name));
