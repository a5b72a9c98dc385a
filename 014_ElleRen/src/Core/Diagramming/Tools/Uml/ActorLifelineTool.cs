using System;
using System.Drawing;
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.DiagramItems.Uml;

namespace ElleRen.Core.Diagramming.Tools.Uml;

/// <summary>
/// Places a lifeline around a new actor of a sequence diagram; the actor takes the next name of
/// the actors' naming sequence.
/// </summary>
public class ActorLifelineTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: EntityTool<ConcreteUmlActorLifeline>(canvas, definition, parameters)
{
	public override CreationResult<ConcreteUmlActorLifeline> CreateNewEntity()
	{
		var actor = new UmlActor(Canvas.Project, Canvas.Project.GetDefaultName(typeof(UmlActor), null));
		var lifeline = new ConcreteUmlActorLifeline(actor, RectangleF.Empty);
		lifeline.SetDefaultSize();
		return new CreationResult<ConcreteUmlActorLifeline>(lifeline);
	}

	public override Type GetElementType() => typeof(UmlActor);

	public override Type GetConcreteElementType() => typeof(ConcreteUmlActorLifeline);
}
