using System.Drawing;
using ElleRen.Canvas;
using ElleRen.Core;
using ElleRen.Core.DiagramItems.UserInterface;

namespace ElleRen.DiagramTools.UI
{
	/// <summary>
	/// Informs <see cref="AdapterTool">AdapterTool</see> that check box should be inserted.
	/// </summary>
	public class UICheckBoxTool : UIObjectTool<ConcreteCheckBox>
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="UICheckBoxTool"/> class.
		/// </summary>
		/// <param name="canvas">The canvas tool is working with.</param>
		public UICheckBoxTool(CanvasProcessor canvas) : base(canvas)
		{
		}

		/// <summary>
		/// Each call builds a new, unplaced check box with the next default name; the base class
		/// sets position and size.
		/// </summary>
		protected override ConcreteCheckBox CreateNewUIObject()
		{
			return
				new UICheckBox(Canvas.Project, Canvas.Project.GetDefaultName(typeof (UICheckBox), "")).
					CreateTypedDiagramElement(RectangleF.Empty);
		}

		/// <summary>
		/// Overrides the base class's generic ConcreteUIObject so the tool reports check boxes
		/// specifically.
		/// </summary>
		public override System.Type GetConcreteElementType()
		{
			return typeof (ConcreteCheckBox);
		}

		/// <summary>
		/// Overrides the base class's generic IUIObject so the tool reports check boxes
		/// specifically.
		/// </summary>
		public override System.Type GetElementType()
		{
			return typeof (UICheckBox);
		}
	}
}
