/*
 * Lets the user place an atomic composition on a behavior-tree diagram. CreateNewEntity builds the
 * model element in the canvas's project under the project's default name for that type, turns it
 * into its typed diagram element, sizes it and wraps it in a CreationResult. The two type getters
 * report the diagram type and the model type, and they must match what CreateNewEntity builds.
 */
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.DiagramItems.BehaviorTrees;
using ElleRen.Core.Projecting.Stereotypes;

namespace ElleRen.Core.Diagramming.Tools.BehaviorTree
{
	public class AtomicCompositionTool : EntityTool<ConcreteAtomicComposition>
	{
		public AtomicCompositionTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
			: base(canvas, definition, parameters)
		{
		}

                public override Base.CreationResult<ConcreteAtomicComposition> CreateNewEntity()
                {
                        // The diagram element starts from RectangleF.Empty, which has zero
                        // position and zero size, so its size comes only from the SetDefaultSize
                        // call below.
                        ConcreteAtomicComposition result =
                                new AtomicComposition(Canvas.Project,
                                                          Canvas.Project.GetDefaultName(typeof(AtomicComposition), null))
                                        .CreateTypedDiagramElement(System.Drawing.RectangleF.Empty);

                        result.SetDefaultSize();
			return new Base.CreationResult<ConcreteAtomicComposition>(result);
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
