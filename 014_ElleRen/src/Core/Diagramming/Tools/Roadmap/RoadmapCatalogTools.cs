// The tools that RoadmapToolCatalog names and no other file held: each places the element of its
// kind under the project's default name for it, or draws its connector between two elements.
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.DiagramItems.Roadmap;

namespace ElleRen.Core.Diagramming.Tools.Roadmap;

public class RoadmapTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelEntityTool<ConcreteRoadmap, global::ElleRen.Core.DiagramItems.Roadmap.Roadmap>(canvas, definition, parameters, (project, name) => new global::ElleRen.Core.DiagramItems.Roadmap.Roadmap(project, name));

public class PartitionTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelEntityTool<ConcreteRoadmapPartition, RoadmapPartition>(canvas, definition, parameters, (project, name) => new RoadmapPartition(project, name));

public class LabelTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelEntityTool<ConcreteRoadmapLabel, RoadmapLabel>(canvas, definition, parameters, (project, name) => new RoadmapLabel(project, name));

public class MilestoneTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelEntityTool<ConcreteRoadmapMilestone, RoadmapMilestone>(canvas, definition, parameters, (project, name) => new RoadmapMilestone(project, name));
