using System.Drawing;
using ElleRen.Canvas;
using ElleRen.Core;
using ElleRen.Core.DiagramItems.UserInterface;

namespace ElleRen.DiagramTools.UI
{
	/// <summary>
	/// Informs <see cref="AdapterTool">AdapterTool</see> that group box should be inserted.
	/// </summary>
	public class UIGroupBoxTool : UIObjectTool<ConcreteGroupBox>
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="UIGroupBoxTool"/> class.
		/// </summary>
		/// <param name="canvas">The canvas tool is working with.</param>
		public UIGroupBoxTool(CanvasProcessor canvas) : base(canvas)
		{
		}

		/// <summary>
		/// Each call builds a new, unplaced group box with the next default name; the base class
		/// sets position and size.
		/// </summary>
		protected override ConcreteGroupBox CreateNewUIObject()
		{
			return
				new UIGroupBox(Canvas.Project, Canvas.Project.GetDefaultName(typeof (UIGroupBox), "")).CreateTypedDiagramElement
					(RectangleF.Empty);
		}

		/// <summary>
		/// Overrides the base class's generic ConcreteUIObject so the tool reports group boxes
		/// specifically.
		/// </summary>
		public override System.Type GetConcreteElementType()
		{
			return typeof (ConcreteGroupBox);
		}

		/// <summary>
		/// Overrides the base class's generic IUIObject so the tool reports group boxes
		/// specifically.
		/// </summary>
		public override System.Type GetElementType()
		{
			return typeof (UIGroupBox);
		}
	}
}
