using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using ElleRen.Core.Commands;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.Projecting;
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

	/// <summary>
	/// A message dragged from one lifeline (or activation bar) to another is made by the command
	/// that places messages between them (with their activation bars) in place of the dragged line,
	/// at the height where it was dragged: only a lifeline's header answers to the pointer, so the
	/// drag between the lifelines' lines found no ends.
	/// </summary>
	public override void PenUp(PenEventArgs e)
	{
		if (e.Mode == PenMode.Primary && Canvas.ActiveElement is ConcreteUmlSequenceAction dragged)
		{
			IConcreteSequenceActionEnd from = dragged.FromItem ?? GetMessageEndAt(dragged.StartPoint);
			IConcreteSequenceActionEnd to = GetMessageEndAt(e.Location);
			if (from != null && to != null && from != to)
			{
				Canvas.ActiveElement = null;
				// The dragged line that pen down created goes.
				Canvas.Project.Undo();
				var command = new AddSequenceActionCommand(new List<IConcreteDiagramElement> { from, to }, Canvas.Diagram, Canvas, Type, dragged.StartPoint.Y);
				Canvas.Project.Execute(command);
				IConcreteDiagramElement message = command.CreatedElements.OfType<ConcreteUmlSequenceAction>().FirstOrDefault();
				if (message != null)
				{
					Canvas.Selection.Element = message;
					Canvas.NotifyNewItemCreated(message, true);
				}
				return;
			}
		}
		base.PenUp(e);
	}

	private IConcreteSequenceActionEnd GetMessageEndAt(PointF location) =>
		Canvas.Diagram.AllElements.OfType<IConcreteSequenceActionEnd>().Where(x => x.Bounds.Contains(location))
			.OrderBy(x => x is ConcreteUmlBaseLifeline).FirstOrDefault();
}

/// <summary>Draws a message that a lifeline sends to itself.</summary>
public class SequenceSelfMessageTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters, UmlSequenceActionType type)
	: SequenceActionTool(canvas, definition, parameters, type);

/// <summary>Draws a recursive call: a message from a lifeline's activation to a nested one of its own.</summary>
public class SequenceRecursiveMessageTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters, UmlSequenceActionType type)
	: SequenceActionTool(canvas, definition, parameters, type);
