// The tools that GanttChartToolCatalog names and no other file held: each places the element of its
// kind under the project's default name for it, or draws its connector between two elements.
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.DiagramItems.GanttChart;

namespace ElleRen.Core.Diagramming.Tools.GanttChart;

public class TaskTableTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelEntityTool<ConcreteGcTaskTable, GcTaskTable>(canvas, definition, parameters, (project, name) => new GcTaskTable(project, name));

public class TaskTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelEntityTool<ConcreteGcTask, GcTask>(canvas, definition, parameters, (project, name) => new GcTask(project, name));

public class ActivityTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelEntityTool<ConcreteGcActivity, GcActivity>(canvas, definition, parameters, (project, name) => new GcActivity(project, name));

public class DependencyTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelRelationTool<ConcreteGcDependency, GcDependency>(canvas, definition, parameters, (project, name) => new GcDependency(project, name));
