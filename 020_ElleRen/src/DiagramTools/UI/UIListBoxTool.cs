using System.Drawing;
using ElleRen.Canvas;
using ElleRen.Core;
using ElleRen.Core.DiagramItems.UserInterface;

namespace ElleRen.DiagramTools.UI
{
	/// <summary>
	/// Informs <see cref="AdapterTool">AdapterTool</see> that list box should be inserted.
	/// </summary>
	public class UIListBoxTool : UIObjectTool<ConcreteListBox>
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="UIListBoxTool"/> class.
		/// </summary>
		/// <param name="canvas">The canvas tool is working with.</param>
		public UIListBoxTool(CanvasProcessor canvas) : base(canvas)
		{
		}

		/// <summary>
		/// Each call builds a new, unplaced list box with the next default name; the base class
		/// sets position and size.
		/// </summary>
		protected override ConcreteListBox CreateNewUIObject()
		{
			return
				new UIListBox(Canvas.Project, Canvas.Project.GetDefaultName(typeof (UIListBox), "")).CreateTypedDiagramElement(
					RectangleF.Empty);
		}

		/// <summary>
		/// Overrides the base class's generic ConcreteUIObject so the tool reports list boxes
		/// specifically.
		/// </summary>
		public override System.Type GetConcreteElementType()
		{
			return typeof (ConcreteListBox);
		}

		/// <summary>
		/// Overrides the base class's generic IUIObject so the tool reports list boxes
		/// specifically.
		/// </summary>
		public override System.Type GetElementType()
		{
			return typeof (UIListBox);
		}
	}
}
