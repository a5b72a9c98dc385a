using System.Drawing;
using ElleRen.Canvas;
using ElleRen.Core;
using ElleRen.Core.DiagramItems.UserInterface;

namespace ElleRen.DiagramTools.UI
{
	/// <summary>
	/// Informs <see cref="AdapterTool">AdapterTool</see> that track bar should be inserted.
	/// </summary>
	public class UITrackBarTool : UIObjectTool<ConcreteTrackBar>
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="UITrackBarTool"/> class.
		/// </summary>
		/// <param name="canvas">The canvas tool is working with.</param>
		public UITrackBarTool(CanvasProcessor canvas) : base(canvas)
		{
		}

		/// <summary>
		/// Each call builds a new, unplaced track bar with the next default name; the base class
		/// sets position and size.
		/// </summary>
		protected override ConcreteTrackBar CreateNewUIObject()
		{
			return
				new UITrackBar(Canvas.Project, Canvas.Project.GetDefaultName(typeof (UITrackBar), "")).CreateTypedDiagramElement(
					RectangleF.Empty);
		}

		/// <summary>
		/// Overrides the base class's generic ConcreteUIObject so the tool reports track bars
		/// specifically.
		/// </summary>
		public override System.Type GetConcreteElementType()
		{
			return typeof (ConcreteTrackBar);
		}

		/// <summary>
		/// Overrides the base class's generic IUIObject so the tool reports track bars
		/// specifically.
		/// </summary>
		public override System.Type GetElementType()
		{
			return typeof (UITrackBar);
		}
	}
}
