using System.Drawing;
using ElleRen.Canvas;
using ElleRen.Core;
using ElleRen.Core.DiagramItems.UserInterface;

namespace ElleRen.DiagramTools.UI
{
	/// <summary>
	/// Informs <see cref="AdapterTool">AdapterTool</see> that scroll bar should be inserted.
	/// </summary>
	public class UIScrollBarTool : UIObjectTool<ConcreteScrollBar>
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="UIScrollBarTool"/> class.
		/// </summary>
		/// <param name="canvas">The canvas tool is working with.</param>
		public UIScrollBarTool(CanvasProcessor canvas) : base(canvas)
		{
		}

		/// <summary>
		/// Each call builds a new, unplaced scroll bar with the next default name; the base class
		/// sets position and size.
		/// </summary>
		protected override ConcreteScrollBar CreateNewUIObject()
		{
			return
				new UIScrollBar(Canvas.Project, Canvas.Project.GetDefaultName(typeof (UIScrollBar), "")).
					CreateTypedDiagramElement(RectangleF.Empty);
		}

		/// <summary>
		/// Overrides the base class's generic ConcreteUIObject so the tool reports scroll bars
		/// specifically.
		/// </summary>
		public override System.Type GetConcreteElementType()
		{
			return typeof (ConcreteScrollBar);
		}

		/// <summary>
		/// Overrides the base class's generic IUIObject so the tool reports scroll bars
		/// specifically.
		/// </summary>
		public override System.Type GetElementType()
		{
			return typeof (UIScrollBar);
		}
	}
}
