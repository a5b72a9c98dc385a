/*
 * Canvas tool for atomic compositions: it builds a new model element under the project's default
 * name and returns that element's typed diagram element at default size.
 */
using ElleRen.Canvas;
using ElleRen.Core.DiagramItems.BehaviorTrees;
using ElleRen.DiagramTools.Base;

namespace ElleRen.DiagramTools.BehaviorTree
{
	public class AtomicCompositionTool : EntityTool<ConcreteAtomicComposition>
	{
		public AtomicCompositionTool(CanvasProcessor canvas) : base(canvas) { }

		public override ConcreteAtomicComposition CreateNewEntity()
		{
			// The direct cast throws InvalidCastException if the typed diagram element is of
			// another type.
			ConcreteAtomicComposition result = (ConcreteAtomicComposition)
				new AtomicComposition(Canvas.Project,
					Canvas.Project.GetDefaultName(typeof(AtomicComposition))).
					CreateTypedDiagramElement(System.Drawing.RectangleF.Empty);
			result.SetDefaultSize();
			return result;
		}

		public override System.Type GetConcreteElementType()
		{
			return typeof(ConcreteAtomicComposition);
		}

		public override System.Type GetElementType()
		{
			return typeof(AtomicComposition);
		}
	}
}
