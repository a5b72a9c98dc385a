/*
 * Places empty behavior-tree nodes on the canvas. CreateNewEntity builds an EmptyNode in the
 * canvas's project, named with the project's default name for that type, and turns it into a
 * ConcreteEmptyNode.
 */
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.Projecting;
using ElleRen.Core.DiagramItems.BehaviorTrees;
using System;


namespace ElleRen.Core.Diagramming.Tools.BehaviorTree
{
	public class EmptyNodeTool : EntityTool<ConcreteEmptyNode>
	{
		public EmptyNodeTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters) : base(canvas, definition, parameters)
		{
		}

		public override CreationResult<ConcreteEmptyNode> CreateNewEntity()
		{
			ConcreteEmptyNode entity = new EmptyNode(Canvas.Project, Canvas.Project.GetDefaultName(typeof(EmptyNode))).CreateTypedDiagramElement();
			// The diagram element gets its default size here, before it is wrapped in the
			// CreationResult that goes back to the caller.
			entity.SetDefaultSize();
			return new CreationResult<ConcreteEmptyNode>(entity);
		}

		public override Type GetConcreteElementType()
		{
			return typeof(ConcreteEmptyNode);
		}

		public override Type GetElementType()
		{
			return typeof(EmptyNode);
		}
	}
}
