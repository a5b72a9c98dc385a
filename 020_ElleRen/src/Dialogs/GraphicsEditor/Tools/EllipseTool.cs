/*
 * Draws a new ellipse element by dragging. A press appends an empty element to the editor's
 * graphic through a command. Left-button moves set its bounds from the press point to the pointer,
 * and the release writes the final bounds and drops the element.
 */
using ElleRen.Core.CustomGraphics;
using ElleRen.Core.CustomGraphics.Commands;
using ElleRen.Core.DiagramRendering.Grips;
using System.Windows.Forms;
using System.Drawing;


namespace ElleRen.Dialogs.GraphicsEditor.Tools
{
	public class EllipseTool : GraphicTool
	{
		#region Variables

		private EllipseElement activeElement;

		#endregion

		#region Properties

		public override GraphicElement ActiveElement
		{
			get { return activeElement; }
		}

		#endregion

		#region Constructors

		public EllipseTool(GraphicsEditor editor)
			: base(editor)
		{
		}

		#endregion

		#region GraphicTool Members

		public override void MouseDown(GraphicsEditorMouseEventArgs e)
		{
			base.MouseDown(e);

			// Unlike the text tools, the editor's active element is not set here; the base MouseUp
			// selects the element on release while ActiveElement still returns it.
			activeElement = new EllipseElement();
			Editor.ExecuteCommand(new AppendElementCommand(Editor.Graphic, activeElement));
			Editor.Invalidate();
		}

		public override void MouseMove(GraphicsEditorMouseEventArgs e)
		{
			base.MouseMove(e);

			if (e.Button == MouseButtons.Left)
			{
				// Width and height are raw differences, so a drag up or left gives negative sizes,
				// e.g. start (10,10) and pointer (4,30) gives width -6 and height 20.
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
				// Reset only after the base call has used the element for selection.
				activeElement = null;
			}

			Editor.Invalidate();
		}

		#endregion
	}
}
