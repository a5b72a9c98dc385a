using System.Drawing;
using ElleRen.Canvas;
using ElleRen.Core;
using ElleRen.Core.DiagramItems.UserInterface;

namespace ElleRen.DiagramTools.UI
{
	/// <summary>
	/// Informs <see cref="AdapterTool">AdapterTool</see> that label should be inserted.
	/// </summary>
	public class UILabelTool : UIObjectTool<ConcreteLabel>
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="UILabelTool"/> class.
		/// </summary>
		/// <param name="canvas">The canvas tool is working with.</param>
		public UILabelTool(CanvasProcessor canvas) : base(canvas)
		{
		}

		/// <summary>
		/// Each call builds a new, unplaced label with the next default name; the base class sets
		/// position and size.
		/// </summary>
		protected override ConcreteLabel CreateNewUIObject()
		{
			return new UILabel(Canvas.Project, Canvas.Project.GetDefaultName(typeof(UILabel), "")).CreateTypedDiagramElement(
				RectangleF.Empty);
		}

		/// <summary>
		/// Overrides the base class's generic ConcreteUIObject so the tool reports labels
		/// specifically.
		/// </summary>
		public override System.Type GetConcreteElementType()
		{
			return typeof (ConcreteLabel);
		}

		/// <summary>
		/// Overrides the base class's generic IUIObject so the tool reports labels specifically.
		/// </summary>
		public override System.Type GetElementType()
		{
			return typeof (UILabel);
		}
	}
}
