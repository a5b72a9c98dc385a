/*
 * Adds system state realization nodes to behavior-tree diagrams. CreateNewEntity builds a
 * SystemStateRealization under the project's default name for that type. It then turns it into a
 * ConcreteSystemStateRealization and applies the default size before returning it.
 */
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.Projecting;
using ElleRen.Core.DiagramItems.BehaviorTrees;
using System;


namespace ElleRen.Core.Diagramming.Tools.BehaviorTree
{
	public class SystemStateRealizationTool : EntityTool<ConcreteSystemStateRealization>
	{
		public SystemStateRealizationTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters) : base(canvas, definition, parameters)
		{
		}

		public override CreationResult<ConcreteSystemStateRealization> CreateNewEntity()
		{
			ConcreteSystemStateRealization entity = new SystemStateRealization(Canvas.Project, Canvas.Project.GetDefaultName(typeof(SystemStateRealization))).CreateTypedDiagramElement();
			entity.SetDefaultSize();
			return new CreationResult<ConcreteSystemStateRealization>(entity);
		}

		public override Type GetConcreteElementType()
		{
			// The concrete diagram type and the SystemStateRealization model type below describe
			// the same pair that CreateNewEntity produces.
			return typeof(ConcreteSystemStateRealization);
		}

		public override Type GetElementType()
		{
			return typeof(SystemStateRealization);
		}
	}
}
