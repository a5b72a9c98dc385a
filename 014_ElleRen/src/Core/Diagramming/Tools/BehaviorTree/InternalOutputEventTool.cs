/*
 * Creates internal output events on the canvas. CreateNewEntity names a new InternalOutputEvent
 * with the project's default for that type, derives its typed diagram element and sets that
 * element to its default size.
 */
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.Projecting;
using ElleRen.Core.DiagramItems.BehaviorTrees;
using System;


namespace ElleRen.Core.Diagramming.Tools.BehaviorTree
{
	public class InternalOutputEventTool : EntityTool<ConcreteInternalOutputEvent>
	{
		public InternalOutputEventTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters) : base(canvas, definition, parameters)
		{
		}

		public override CreationResult<ConcreteInternalOutputEvent> CreateNewEntity()
		{
			ConcreteInternalOutputEvent entity = new InternalOutputEvent(Canvas.Project, Canvas.Project.GetDefaultName(typeof(InternalOutputEvent))).CreateTypedDiagramElement();
			// Sizing happens after the diagram element exists and before it is wrapped, so the
			// caller receives an already sized element.
			entity.SetDefaultSize();
			return new CreationResult<ConcreteInternalOutputEvent>(entity);
		}

		public override Type GetConcreteElementType()
		{
			return typeof(ConcreteInternalOutputEvent);
		}

		public override Type GetElementType()
		{
			return typeof(InternalOutputEvent);
		}
	}
}
