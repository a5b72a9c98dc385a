using System.Drawing;
using ElleRen.Canvas;
using ElleRen.Core;
using ElleRen.Core.DiagramItems.UserInterface;

namespace ElleRen.DiagramTools.UI
{
	/// <summary>
	/// Informs <see cref="AdapterTool">AdapterTool</see> that grid should be inserted.
	/// </summary>
	public class UIGridTool : UIObjectTool<ConcreteGrid>
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="UIGridTool"/> class.
		/// </summary>
		/// <param name="canvas">The canvas tool is working with.</param>
		public UIGridTool(CanvasProcessor canvas) : base(canvas)
		{
		}

		/// <summary>
		/// Each call builds a new, unplaced grid with the next default name; the base class sets
		/// position and size.
		/// </summary>
		protected override ConcreteGrid CreateNewUIObject()
		{
			return
				new UIGrid(Canvas.Project, Canvas.Project.GetDefaultName(typeof (UIGrid), "")).CreateTypedDiagramElement(
					RectangleF.Empty);
		}

		/// <summary>
		/// Overrides the base class's generic ConcreteUIObject so the tool reports grids
		/// specifically.
		/// </summary>
		public override System.Type GetConcreteElementType()
		{
			return typeof (ConcreteGrid);
		}

		/// <summary>
		/// Overrides the base class's generic IUIObject so the tool reports grids specifically.
		/// </summary>
		public override System.Type GetElementType()
		{
			return typeof (UIGrid);
		}
	}
}
