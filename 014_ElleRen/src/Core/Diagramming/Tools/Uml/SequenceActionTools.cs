using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.DiagramItems.UmlObjects;
using UmlSequenceActionType = ElleRen.Core.DiagramItems.Uml.UmlSequenceActionType;

namespace ElleRen.Core.Diagramming.Tools.Uml;

/// <summary>
/// Draws a message of a sequence diagram between two lifelines: a sequence action of the tool's
/// kind (call, reply, send, create, delete).
/// </summary>
public class SequenceActionTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters, UmlSequenceActionType type)
	: ModelRelationTool<ConcreteUmlSequenceAction, UmlSequenceAction>(canvas, definition, parameters, (project, name) => new UmlSequenceAction(project, type, name))
{
	public UmlSequenceActionType Type { get; } = type;
}

/// <summary>Draws a message that a lifeline sends to itself.</summary>
public class SequenceSelfMessageTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters, UmlSequenceActionType type)
	: SequenceActionTool(canvas, definition, parameters, type);

/// <summary>Draws a recursive call: a message from a lifeline's activation to a nested one of its own.</summary>
public class SequenceRecursiveMessageTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters, UmlSequenceActionType type)
	: SequenceActionTool(canvas, definition, parameters, type);
