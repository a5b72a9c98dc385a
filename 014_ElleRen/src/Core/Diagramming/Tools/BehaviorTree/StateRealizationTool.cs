/*
 * Adds state realization nodes to behavior-tree diagrams. CreateNewEntity builds a
 * StateRealization under the project's default name for that type and converts it into a
 * ConcreteStateRealization. It then applies the default size and returns the element in a
 * CreationResult.
 */
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.Projecting;
using ElleRen.Core.DiagramItems.BehaviorTrees;
using System;


namespace ElleRen.Core.Diagramming.Tools.BehaviorTree
{
	public class StateRealizationTool : EntityTool<ConcreteStateRealization>
	{
		public StateRealizationTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters) : base(canvas, definition, parameters)
		{
		}

		public override CreationResult<ConcreteStateRealization> CreateNewEntity()
		{
			// The name comes from the project for the StateRealization type, the same type
			// constructed on this line.
			ConcreteStateRealization entity = new StateRealization(Canvas.Project, Canvas.Project.GetDefaultName(typeof(StateRealization))).CreateTypedDiagramElement();
			entity.SetDefaultSize();
			return new CreationResult<ConcreteStateRealization>(entity);
		}

		public override Type GetConcreteElementType()
		{
			return typeof(ConcreteStateRealization);
		}

		public override Type GetElementType()
		{
			return typeof(StateRealization);
		}
	}
}
