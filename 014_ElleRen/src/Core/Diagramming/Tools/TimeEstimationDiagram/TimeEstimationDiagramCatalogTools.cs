// The tools that TimeEstimationToolCatalog names and no other file held: each places the element of its
// kind under the project's default name for it, or draws its connector between two elements.
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.DiagramItems.TimeEstimation;

namespace ElleRen.Core.Diagramming.Tools.TimeEstimationDiagram;

public class TaskTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelEntityTool<ConcreteTedTask, TedTask>(canvas, definition, parameters, (project, name) => new TedTask(project, name))
{
	protected override void Prepare(TedTask item)
	{
		if (Parameters is TaskToolParameters p)
		{
			item.TimeFrame = p.TimeFrame;
			item.Kind = p.Kind;
		}
	}
}

public class TaskTypeTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelEntityTool<ConcreteTedTaskType, TedTaskType>(canvas, definition, parameters, (project, name) => new TedTaskType(project, name));
