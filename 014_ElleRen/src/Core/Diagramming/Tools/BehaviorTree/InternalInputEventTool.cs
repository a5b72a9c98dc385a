/*
 * Creates internal input events on the canvas. CreateNewEntity builds an InternalInputEvent with
 * the project's default name for that type, then returns its ConcreteInternalInputEvent diagram
 * element at default size, wrapped in a CreationResult.
 */
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.Projecting;
using ElleRen.Core.DiagramItems.BehaviorTrees;
using System;


namespace ElleRen.Core.Diagramming.Tools.BehaviorTree
{
	public class InternalInputEventTool : EntityTool<ConcreteInternalInputEvent>
	{
		public InternalInputEventTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters) : base(canvas, definition, parameters)
		{
		}

		public override CreationResult<ConcreteInternalInputEvent> CreateNewEntity()
		{
			ConcreteInternalInputEvent entity = new InternalInputEvent(Canvas.Project, Canvas.Project.GetDefaultName(typeof(InternalInputEvent))).CreateTypedDiagramElement();
			entity.SetDefaultSize();
			return new CreationResult<ConcreteInternalInputEvent>(entity);
		}

		public override Type GetConcreteElementType()
		{
			// Matches the type CreateNewEntity returns; GetElementType below gives its model
			// counterpart.
			return typeof(ConcreteInternalInputEvent);
		}

		public override Type GetElementType()
		{
			return typeof(InternalInputEvent);
		}
	}
}
