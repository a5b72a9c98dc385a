/*
 * Draws a new rectangle element by dragging. A press appends an empty element to the graphic
 * through the editor's command execution. Left-button moves set its bounds from the press point to
 * the pointer, and the release writes the final bounds and drops the element.
 */
using ElleRen.Core.CustomGraphics;
using ElleRen.Core.CustomGraphics.Commands;
using ElleRen.Core.DiagramRendering.Grips;
using System.Windows.Forms;
using System.Drawing;


namespace ElleRen.Dialogs.GraphicsEditor.Tools
{
	public class RectangleTool : GraphicTool
	{
		#region Variables

		private RectangleElement activeElement;

		#endregion

		#region Properties

		public override GraphicElement ActiveElement
		{
			get { return activeElement; }
		}

		#endregion

		#region Constructors

		public RectangleTool(GraphicsEditor editor)
			: base(editor)
		{
		}

		#endregion

		#region GraphicTool Members

		public override void MouseDown(GraphicsEditorMouseEventArgs e)
		{
			base.MouseDown(e);

			// A new element is created on every press; it becomes selected and active only through
			// the base MouseUp.
			activeElement = new RectangleElement();
			Editor.ExecuteCommand(new AppendElementCommand(Editor.Graphic, activeElement));
			Editor.Invalidate();
		}

		public override void MouseMove(GraphicsEditorMouseEventArgs e)
		{
			base.MouseMove(e);

			if (e.Button == MouseButtons.Left)
			{
				// Width and height are raw differences, e.g. start (20,20) and pointer (10,50)
				// gives width -10 and height 30.
				if (activeElement != null)
					activeElement.Bounds = new RectangleF(startPosition.X, startPosition.Y, e.X - startPosition.X, e.Y - startPosition.Y);

				Editor.Invalidate();
			}
		}

		public override void MouseUp(GraphicsEditorMouseEventArgs e)
		{
			base.MouseUp(e);

			if (activeElement != null)
			{
				activeElement.Bounds = new RectangleF(startPosition.X, startPosition.Y, e.X - startPosition.X, e.Y - startPosition.Y);
				// Cleared after the base call has selected the element, so ActiveElement returns
				// null until the next press.
				activeElement = null;
			}

			Editor.Invalidate();
		}

		#endregion
	}
}
