/*
 * Creates external input events on the canvas. Each call to CreateNewEntity makes an
 * ExternalInputEvent with the project's default name for that type, then returns its default-sized
 * typed diagram element.
 */
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.Projecting;
using ElleRen.Core.DiagramItems.BehaviorTrees;
using System;


namespace ElleRen.Core.Diagramming.Tools.BehaviorTree
{
	public class ExternalInputEventTool : EntityTool<ConcreteExternalInputEvent>
	{
		public ExternalInputEventTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters) : base(canvas, definition, parameters)
		{
		}

		public override CreationResult<ConcreteExternalInputEvent> CreateNewEntity()
		{
			ConcreteExternalInputEvent entity = new ExternalInputEvent(Canvas.Project, Canvas.Project.GetDefaultName(typeof(ExternalInputEvent))).CreateTypedDiagramElement();
			entity.SetDefaultSize();
			return new CreationResult<ConcreteExternalInputEvent>(entity);
		}

		public override Type GetConcreteElementType()
		{
			// This concrete type and the model type returned below form the pair CreateNewEntity
			// produces, so a change to one should follow the other.
			return typeof(ConcreteExternalInputEvent);
		}

		public override Type GetElementType()
		{
			return typeof(ExternalInputEvent);
		}
	}
}
