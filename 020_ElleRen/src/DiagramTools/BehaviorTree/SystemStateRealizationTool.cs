/*
 * Canvas tool for system state realizations: a new model element gets the project's default name,
 * and its typed diagram element is returned at default size.
 */
using ElleRen.Canvas;
using ElleRen.Core.DiagramItems.BehaviorTrees;
using ElleRen.DiagramTools.Base;

namespace ElleRen.DiagramTools.BehaviorTree
{
	public class SystemStateRealizationTool : EntityTool<ConcreteSystemStateRealization>
	{
		public SystemStateRealizationTool(CanvasProcessor canvas) : base(canvas) { }

		public override ConcreteSystemStateRealization CreateNewEntity()
		{
			// Built from an empty rectangle; the cast throws InvalidCastException if the created
			// element is not a ConcreteSystemStateRealization.
			ConcreteSystemStateRealization result = (ConcreteSystemStateRealization)
				new SystemStateRealization(Canvas.Project,
					Canvas.Project.GetDefaultName(typeof(SystemStateRealization))).
					CreateTypedDiagramElement(System.Drawing.RectangleF.Empty);
			result.SetDefaultSize();
			return result;
		}

		public override System.Type GetConcreteElementType()
		{
			return typeof(ConcreteSystemStateRealization);
		}

		public override System.Type GetElementType()
		{
			return typeof(SystemStateRealization);
		}
	}
}
