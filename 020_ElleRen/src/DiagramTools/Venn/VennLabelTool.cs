using System.Drawing;
using ElleRen.Canvas;
using ElleRen.Core.DiagramItems.Venn;
using ElleRen.DiagramTools.Base;

namespace ElleRen.DiagramTools.Venn
{
	/// <summary>
	/// Informs <see cref="AdapterTool"/> that venn label should be inserted.
	/// </summary>
	public class VennLabelTool : EntityTool<ConcreteVennLabel>
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="VennLabelTool"/> class.
		/// </summary>
		/// <param name="canvas">The canvas tool is working with.</param>
		public VennLabelTool(CanvasProcessor canvas) : base(canvas)
		{
		}

		/// <summary>
		/// Creates the new entity.
		/// </summary>
		/// <returns>Newly created entity.</returns>
		public override ConcreteVennLabel CreateNewEntity()
		{
			// The empty rectangle is a placeholder; the caller positions the label.
			var diagramItem =
				new VennLabel(Canvas.Project, Canvas.Project.GetDefaultName(typeof (VennLabel), null)).
					CreateTypedDiagramElement(RectangleF.Empty);
			// Without this the label would keep the zero size of the empty rectangle.
			diagramItem.SetDefaultSize();
			return diagramItem;
		}

		/// <summary>
		/// Reports the concrete diagram element type that CreateNewEntity returns.
		/// </summary>
		public override System.Type GetConcreteElementType()
		{
			return typeof (ConcreteVennLabel);
		}

		/// <summary>
		/// Reports the model type so the palette can match this tool to Venn labels.
		/// </summary>
		public override System.Type GetElementType()
		{
			return typeof (VennLabel);
		}
	}
}
