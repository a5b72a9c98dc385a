/*
 * Adds selection nodes to behavior-tree diagrams. CreateNewEntity creates a Selection in the
 * canvas's project under the project's default name for that type and returns its
 * ConcreteSelection diagram element at default size.
 */
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.Projecting;
using ElleRen.Core.DiagramItems.BehaviorTrees;
using System;


namespace ElleRen.Core.Diagramming.Tools.BehaviorTree
{
	public class SelectionTool : EntityTool<ConcreteSelection>
	{
		public SelectionTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters) : base(canvas, definition, parameters)
		{
		}

		public override CreationResult<ConcreteSelection> CreateNewEntity()
		{
			ConcreteSelection entity = new Selection(Canvas.Project, Canvas.Project.GetDefaultName(typeof(Selection))).CreateTypedDiagramElement();
			entity.SetDefaultSize();
			return new CreationResult<ConcreteSelection>(entity);
		}

		public override Type GetConcreteElementType()
		{
			// Paired with the Selection model type returned by GetElementType; both match what
			// CreateNewEntity builds.
			return typeof(ConcreteSelection);
		}

		public override Type GetElementType()
		{
			return typeof(Selection);
		}
	}
}
