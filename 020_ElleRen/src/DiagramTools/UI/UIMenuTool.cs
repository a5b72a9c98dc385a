using System.Drawing;
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Projecting.Stereotypes;
using ElleRen.Core.DiagramItems.UserInterface;

namespace ElleRen.Core.Diagramming.Tools.UI
{
	/// <summary>
	/// Informs <see cref="AdapterTool">AdapterTool</see> that menu should be inserted.
	/// </summary>
	public class UIMenuTool : UIObjectTool<ConcreteMenu>
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="UIMenuTool"/> class.
		/// </summary>
		/// <param name="canvas">The canvas tool is working with.</param>
		public UIMenuTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters) : base(canvas, definition, parameters)
		{
		}

		/// <summary>
		/// Each call builds a new, unplaced menu with the next default name; the base class sets
		/// position and size.
		/// </summary>
		protected override ConcreteMenu CreateNewUIObject()
		{
			return
				new UIMenu(Canvas.Project, Canvas.Project.GetDefaultName(typeof (UIMenu), (Stereotype)"")).CreateTypedDiagramElement(
					RectangleF.Empty);
		}

		/// <summary>
		/// Overrides the base class's generic ConcreteUIObject so the tool reports menus
		/// specifically.
		/// </summary>
		public override System.Type GetConcreteElementType()
		{
			return typeof (ConcreteMenu);
		}

		/// <summary>
		/// Overrides the base class's generic IUIObject so the tool reports menus specifically.
		/// </summary>
		public override System.Type GetElementType()
		{
			return typeof (UIMenu);
		}
	}
}
