using System.Drawing;
using ElleRen.Canvas;
using ElleRen.Core;
using ElleRen.Core.DiagramItems.UserInterface;

namespace ElleRen.DiagramTools.UI
{
	/// <summary>
	/// Informs <see cref="AdapterTool">AdapterTool</see> that combo box should be inserted.
	/// </summary>
	public class UIComboBoxTool : UIObjectTool<ConcreteComboBox>
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="UIComboBoxTool"/> class.
		/// </summary>
		/// <param name="canvas">The canvas tool is working with.</param>
		public UIComboBoxTool(CanvasProcessor canvas) : base(canvas)
		{
		}

		/// <summary>
		/// Each call builds a new, unplaced combo box with the next default name; the base class
		/// sets position and size.
		/// </summary>
		protected override ConcreteComboBox CreateNewUIObject()
		{
			return
				new UIComboBox(Canvas.Project, Canvas.Project.GetDefaultName(typeof (UIComboBox), "")).
					CreateTypedDiagramElement(RectangleF.Empty);
		}

		/// <summary>
		/// Overrides the base class's generic ConcreteUIObject so the tool reports combo boxes
		/// specifically.
		/// </summary>
		public override System.Type GetConcreteElementType()
		{
			return typeof (ConcreteComboBox);
		}

		/// <summary>
		/// Overrides the base class's generic IUIObject so the tool reports combo boxes
		/// specifically.
		/// </summary>
		public override System.Type GetElementType()
		{
			return typeof (UIComboBox);
		}
	}
}
