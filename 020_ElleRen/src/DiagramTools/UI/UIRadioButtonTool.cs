using System.Drawing;
using ElleRen.Canvas;
using ElleRen.Core;
using ElleRen.Core.DiagramItems.UserInterface;

namespace ElleRen.DiagramTools.UI
{
	/// <summary>
	/// Informs <see cref="AdapterTool">AdapterTool</see> that radio button should be inserted.
	/// </summary>
	public class UIRadioButtonTool : UIObjectTool<ConcreteRadioButton>
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="UIRadioButtonTool"/> class.
		/// </summary>
		/// <param name="canvas">The canvas tool is working with.</param>
		public UIRadioButtonTool(CanvasProcessor canvas) : base(canvas)
		{
		}

		/// <summary>
		/// Each call builds a new, unplaced radio button with the next default name; the base class
		/// sets position and size.
		/// </summary>
		protected override ConcreteRadioButton CreateNewUIObject()
		{
			return
				new UIRadioButton(Canvas.Project, Canvas.Project.GetDefaultName(typeof (UIRadioButton), "")).
					CreateTypedDiagramElement(RectangleF.Empty);
		}

		/// <summary>
		/// Overrides the base class's generic ConcreteUIObject so the tool reports radio buttons
		/// specifically.
		/// </summary>
		public override System.Type GetConcreteElementType()
		{
			return typeof (ConcreteRadioButton);
		}

		/// <summary>
		/// Overrides the base class's generic IUIObject so the tool reports radio buttons
		/// specifically.
		/// </summary>
		public override System.Type GetElementType()
		{
			return typeof (UIRadioButton);
		}
	}
}
