/*
 * Canvas tool for state realizations: it creates a model element with the project's default name
 * and returns its typed diagram element after setting a default size.
 */
using ElleRen.Canvas;
using ElleRen.Core.DiagramItems.BehaviorTrees;
using ElleRen.DiagramTools.Base;

namespace ElleRen.DiagramTools.BehaviorTree
{
	public class StateRealizationTool : EntityTool<ConcreteStateRealization>
	{
		public StateRealizationTool(CanvasProcessor canvas) : base(canvas) { }

		public override ConcreteStateRealization CreateNewEntity()
		{
            ConcreteStateRealization result = (ConcreteStateRealization)
                new StateRealization(Canvas.Project, Canvas.Project.GetDefaultName(typeof(StateRealization))).
					CreateTypedDiagramElement(System.Drawing.RectangleF.Empty);
			result.SetDefaultSize();
			return result;
        }

		/// <summary>
		/// Both type getters must name the same pair of types that CreateNewEntity builds and casts
		/// to.
		/// </summary>
		public override System.Type GetConcreteElementType()
		{
            return typeof(ConcreteStateRealization);
		}

		public override System.Type GetElementType()
		{
            return typeof(StateRealization);
		}
	}
}
