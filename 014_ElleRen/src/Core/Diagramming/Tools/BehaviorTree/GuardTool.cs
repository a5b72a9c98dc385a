/*
 * Adds guard nodes to behavior-tree diagrams. CreateNewEntity makes a Guard named with the
 * project's default for the Guard type. It then creates the matching ConcreteGuard and sizes it by
 * default.
 */
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.Projecting;
using ElleRen.Core.DiagramItems.BehaviorTrees;
using System;


namespace ElleRen.Core.Diagramming.Tools.BehaviorTree
{
	public class GuardTool : EntityTool<ConcreteGuard>
	{
		public GuardTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters) : base(canvas, definition, parameters)
		{
		}

		public override CreationResult<ConcreteGuard> CreateNewEntity()
		{
			ConcreteGuard entity = new Guard(Canvas.Project, Canvas.Project.GetDefaultName(typeof(Guard))).CreateTypedDiagramElement();
			entity.SetDefaultSize();
			return new CreationResult<ConcreteGuard>(entity);
		}

		public override Type GetConcreteElementType()
		{
			// Reports the diagram-side type created by CreateNewEntity; GetElementType reports the
			// Guard model type behind it.
			return typeof(ConcreteGuard);
		}

		public override Type GetElementType()
		{
			return typeof(Guard);
		}
	}
}
