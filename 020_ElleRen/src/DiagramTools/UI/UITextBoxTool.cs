using System.Drawing;
using ElleRen.Canvas;
using ElleRen.Core;
using ElleRen.Core.DiagramItems.UserInterface;

namespace ElleRen.DiagramTools.UI
{
	/// <summary>
	/// Informs <see cref="AdapterTool">AdapterTool</see> that text box should be inserted.
	/// </summary>
	public class UITextBoxTool : UIObjectTool<ConcreteTextBox>
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="UITextBoxTool"/> class.
		/// </summary>
		/// <param name="canvas">The canvas tool is working with.</param>
		public UITextBoxTool(CanvasProcessor canvas) : base(canvas)
		{
		}

		/// <summary>
		/// Each call builds a new, unplaced text box with the next default name; the base class
		/// sets position and size.
		/// </summary>
		protected override ConcreteTextBox CreateNewUIObject()
		{
			return
				new UITextBox(Canvas.Project, Canvas.Project.GetDefaultName(typeof (UITextBox), "")).CreateTypedDiagramElement(
					RectangleF.Empty);
		}

		/// <summary>
		/// Overrides the base class's generic ConcreteUIObject so the tool reports text boxes
		/// specifically.
		/// </summary>
		public override System.Type GetConcreteElementType()
		{
			return typeof (ConcreteTextBox);
		}

		/// <summary>
		/// Overrides the base class's generic IUIObject so the tool reports text boxes
		/// specifically.
		/// </summary>
		public override System.Type GetElementType()
		{
			return typeof (UITextBox);
		}
	}
}
