/*
 * Creates Event nodes for behavior-tree diagrams. CreateNewEntity asks the project for a default
 * name for the Event type and builds the model element with it. It then converts the element to a
 * ConcreteEvent, gives it its default size and wraps it in a CreationResult.
 */
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.Projecting;
using ElleRen.Core.DiagramItems.BehaviorTrees;
using System;


namespace ElleRen.Core.Diagramming.Tools.BehaviorTree
{
	public class EventTool : EntityTool<ConcreteEvent>
	{
		public EventTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters) : base(canvas, definition, parameters)
		{
		}

		public override CreationResult<ConcreteEvent> CreateNewEntity()
		{
			ConcreteEvent entity = new Event(Canvas.Project, Canvas.Project.GetDefaultName(typeof(Event))).CreateTypedDiagramElement();
			entity.SetDefaultSize();
			return new CreationResult<ConcreteEvent>(entity);
		}

		public override Type GetConcreteElementType()
		{
			return typeof(ConcreteEvent);
		}

		public override Type GetElementType()
		{
			return typeof(Event);
		}
	}
}
