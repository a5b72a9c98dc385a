using System.Drawing;
using ElleRen.Canvas;
using ElleRen.Core;
using ElleRen.Core.DiagramItems.UserInterface;

namespace ElleRen.DiagramTools.UI
{
	/// <summary>
	/// Informs <see cref="AdapterTool">AdapterTool</see> that window should be inserted.
	/// </summary>
	public class UIWindowTool : UIObjectTool<ConcreteWindow>
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="UIWindowTool"/> class.
		/// </summary>
		/// <param name="canvas">The canvas tool is working with.</param>
		public UIWindowTool(CanvasProcessor canvas) : base(canvas)
		{
		}

		/// <summary>
		/// Each call builds a new, unplaced window with the next default name; the base class sets
		/// position and size.
		/// </summary>
		protected override ConcreteWindow CreateNewUIObject()
		{
			return
				new UIWindow(Canvas.Project, Canvas.Project.GetDefaultName(typeof (UIWindow), "")).CreateTypedDiagramElement(
					RectangleF.Empty);
		}

		/// <summary>
		/// Overrides the base class's generic ConcreteUIObject so the tool reports windows
		/// specifically.
		/// </summary>
		public override System.Type GetConcreteElementType()
		{
			return typeof (ConcreteWindow);
		}

		/// <summary>
		/// Overrides the base class's generic IUIObject so the tool reports windows specifically.
		/// </summary>
		public override System.Type GetElementType()
		{
			return typeof (UIWindow);
		}
	}
}
