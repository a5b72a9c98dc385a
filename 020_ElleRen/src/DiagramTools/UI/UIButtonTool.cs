using System.Drawing;
using ElleRen.Canvas;
using ElleRen.Core;
using ElleRen.Core.DiagramItems.UserInterface;

namespace ElleRen.DiagramTools.UI
{
	/// <summary>
	/// Informs <see cref="AdapterTool">AdapterTool</see> that button should be inserted.
	/// </summary>
	public class UIButtonTool : UIObjectTool<ConcreteButton>
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="UIButtonTool"/> class.
		/// </summary>
		/// <param name="canvas">The canvas tool is working with.</param>
		public UIButtonTool(CanvasProcessor canvas) : base(canvas)
		{
		}

		/// <summary>
		/// Each call builds a new, unplaced button with the next default name, so repeated inserts
		/// never share one instance.
		/// </summary>
		protected override ConcreteButton CreateNewUIObject()
		{
			return
				new UIButton(Canvas.Project, Canvas.Project.GetDefaultName(typeof (UIButton), "")).CreateTypedDiagramElement(
					RectangleF.Empty);
		}

		/// <summary>
		/// Overrides the base class's generic ConcreteUIObject so the tool reports buttons
		/// specifically.
		/// </summary>
		public override System.Type GetConcreteElementType()
		{
			return typeof (ConcreteButton);
		}

		/// <summary>
		/// Overrides the base class's generic IUIObject so the tool reports buttons specifically.
		/// </summary>
		public override System.Type GetElementType()
		{
			return typeof (UIButton);
		}
	}
}
