using System.Drawing;
using ElleRen.Canvas;
using ElleRen.Core;
using ElleRen.Core.DiagramItems.UserInterface;

namespace ElleRen.DiagramTools.UI
{
	/// <summary>
	/// Informs <see cref="AdapterTool">AdapterTool</see> that progress bar should be inserted.
	/// </summary>
	public class UIProgressBarTool : UIObjectTool<ConcreteProgressBar>
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="UIProgressBarTool"/> class.
		/// </summary>
		/// <param name="canvas">The canvas tool is working with.</param>
		public UIProgressBarTool(CanvasProcessor canvas) : base(canvas)
		{
		}

		/// <summary>
		/// Each call builds a new, unplaced progress bar with the next default name; the base class
		/// sets position and size.
		/// </summary>
		protected override ConcreteProgressBar CreateNewUIObject()
		{
			return
				new UIProgressBar(Canvas.Project, Canvas.Project.GetDefaultName(typeof (UIProgressBar), "")).
					CreateTypedDiagramElement(RectangleF.Empty);
		}

		/// <summary>
		/// Overrides the base class's generic ConcreteUIObject so the tool reports progress bars
		/// specifically.
		/// </summary>
		public override System.Type GetConcreteElementType()
		{
			return typeof (ConcreteProgressBar);
		}

		/// <summary>
		/// Overrides the base class's generic IUIObject so the tool reports progress bars
		/// specifically.
		/// </summary>
		public override System.Type GetElementType()
		{
			return typeof (UIProgressBar);
		}
	}
}
