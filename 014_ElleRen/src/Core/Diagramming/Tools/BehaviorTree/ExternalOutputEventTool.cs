/*
 * Creates external output events on the canvas. CreateNewEntity builds an ExternalOutputEvent in
 * the current project and returns its typed ConcreteExternalOutputEvent diagram element at default
 * size.
 */
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.Projecting;
using ElleRen.Core.DiagramItems.BehaviorTrees;
using System;


namespace ElleRen.Core.Diagramming.Tools.BehaviorTree
{
	public class ExternalOutputEventTool : EntityTool<ConcreteExternalOutputEvent>
	{
		public ExternalOutputEventTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters) : base(canvas, definition, parameters)
		{
		}

		public override CreationResult<ConcreteExternalOutputEvent> CreateNewEntity()
		{
			// The default name is requested for ExternalOutputEvent, the same type constructed
			// here, and the diagram element comes straight from that new model element.
			ConcreteExternalOutputEvent entity = new ExternalOutputEvent(Canvas.Project, Canvas.Project.GetDefaultName(typeof(ExternalOutputEvent))).CreateTypedDiagramElement();
			entity.SetDefaultSize();
			return new CreationResult<ConcreteExternalOutputEvent>(entity);
		}

		public override Type GetConcreteElementType()
		{
			return typeof(ConcreteExternalOutputEvent);
		}

		public override Type GetElementType()
		{
			return typeof(ExternalOutputEvent);
		}
	}
}
