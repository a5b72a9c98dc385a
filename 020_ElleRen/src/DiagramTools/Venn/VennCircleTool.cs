using System.Drawing;
using System.Linq;
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.DiagramItems.Venn;
using ElleRen.Core.Diagramming.Tools.Base;

namespace ElleRen.Core.Diagramming.Tools.Venn
{
	/// <summary>
	/// Informs <see cref="AdapterTool"/> that venn circle should be inserted.
	/// </summary>
	public class VennCircleTool : EntityTool<ConcreteVennCircle>
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="VennCircleTool"/> class.
		/// </summary>
		/// <param name="canvas">The canvas tool is working with.</param>
		public VennCircleTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters) : base(canvas, definition, parameters)
		{
		}

		/// <summary>
		/// Creates the new entity.
		/// </summary>
		/// <returns>Newly created entity.</returns>
		public override CreationResult<ConcreteVennCircle> CreateNewEntity()
		{
			var item =
				new VennCircle(Canvas.Project, Canvas.Project.GetDefaultName(typeof (VennCircle), null));

			// Without a diagram there is nothing to inspect, so the circle keeps its default style
			// class.
			if (Canvas.Diagram != null)
			{
				// Style classes A, B and C are handed out in order to the first one no element in
				// the diagram uses yet. For example, with A and C taken the new circle gets B;
				// with all three taken it keeps its default.
				if (!Canvas.Diagram.AllElements.Any(x => x.StyleClass == "A"))
				{
					item.StyleClass = "A";
				}
				else if (!Canvas.Diagram.AllElements.Any(x => x.StyleClass == "B"))
				{
					item.StyleClass = "B";
				}
				else if (!Canvas.Diagram.AllElements.Any(x => x.StyleClass == "C"))
				{
					item.StyleClass = "C";
				}
			}

			// The size is set only after the diagram element exists, because the empty rectangle
			// gives it zero size.
			var diagramItem = item.CreateTypedDiagramElement(RectangleF.Empty);
			diagramItem.SetDefaultSize();
			return new CreationResult<ConcreteVennCircle>(diagramItem);
		}

		/// <summary>
		/// Reports the concrete diagram element type that CreateNewEntity returns.
		/// </summary>
		public override System.Type GetConcreteElementType()
		{
			return typeof (ConcreteVennCircle);
		}

		/// <summary>
		/// Reports the model type so the palette can match this tool to Venn circles.
		/// </summary>
		public override System.Type GetElementType()
		{
			return typeof (VennCircle);
		}
	}
}
