// The tools that NsdToolCatalog names and no other file held: each places the element of its
// kind under the project's default name for it, or draws its connector between two elements.
using System;
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.DiagramItems.NassiShneiderman;

namespace ElleRen.Core.Diagramming.Tools.Nsd;

public class ConcurrentTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelEntityTool<ConcreteNsdConcurrent, NsdConcurrent>(canvas, definition, parameters, (project, name) => new NsdConcurrent(project, name));

public class ConditionTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelEntityTool<ConcreteNsdCondition, NsdCondition>(canvas, definition, parameters, (project, name) => new NsdCondition(project, name));

public class FunctionTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelEntityTool<ConcreteNsdFunction, NsdFunction>(canvas, definition, parameters, (project, name) => new NsdFunction(project, name));

public class LoopTool(CanvasProcessor canvas, ToolDefinition definition, LoopToolParameters parameters)
	: ModelEntityTool<ConcreteNsdLoop, NsdLoop>(canvas, definition, parameters, (project, name) => new NsdLoop(project, name))
{
	protected override void Prepare(NsdLoop item)
	{
		item.Type = ((LoopToolParameters)Parameters).LoopType;
	}
}

public class ProcessTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelEntityTool<ConcreteNsdProcess, NsdProcess>(canvas, definition, parameters, (project, name) => new NsdProcess(project, name));

/// <summary>
/// The kind of loop (test before or after the body) the loop tool places.
/// </summary>
[Serializable]
public class LoopToolParameters(NsdLoopType loopType) : ToolParameters
{
	public NsdLoopType LoopType { get; } = loopType;
}
