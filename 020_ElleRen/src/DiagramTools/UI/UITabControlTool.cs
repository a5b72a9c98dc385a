using System.Drawing;
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Projecting.Stereotypes;
using ElleRen.Core.DiagramItems.UserInterface;

namespace ElleRen.Core.Diagramming.Tools.UI
{
	/// <summary>
	/// Informs <see cref="AdapterTool">AdapterTool</see> that tab container should be inserted.
	/// </summary>
	public class UITabControlTool : UIObjectTool<ConcreteTabControl>
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="UITabControlTool"/> class.
		/// </summary>
		/// <param name="canvas">The canvas tool is working with.</param>
		public UITabControlTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters) : base(canvas, definition, parameters)
		{
		}

		/// <summary>
		/// Each call builds a new, unplaced tab control with the next default name; the base class
		/// sets position and size.
		/// </summary>
		protected override ConcreteTabControl CreateNewUIObject()
		{
			return
				new UITabControl(Canvas.Project, Canvas.Project.GetDefaultName(typeof (UITabControl), (Stereotype)"")).CreateTypedDiagramElement(
					RectangleF.Empty);
		}

		/// <summary>
		/// Overrides the base class's generic ConcreteUIObject so the tool reports tab controls
		/// specifically.
		/// </summary>
		public override System.Type GetConcreteElementType()
		{
			return typeof (ConcreteTabControl);
		}

		/// <summary>
		/// Overrides the base class's generic IUIObject so the tool reports tab controls
		/// specifically.
		/// </summary>
		public override System.Type GetElementType()
		{
			return typeof (UITabControl);
		}
	}
}
