/*
 * Draws a rectangle by dragging. The press appends an empty rectangle element through an undoable
 * command, left-button moves stretch its bounds from the press point to the cursor, and release
 * sets the final bounds.
 */
using System.Drawing;
using System.Windows.Forms;
using ElleRen.Core.CustomGraphics;
using ElleRen.Core;
using Color = System.Drawing.Color;
using ElleRen.Core.CustomGraphics.Commands;

namespace ElleRen.Dialogs.GraphicsEditor.Tools
{
    public class RectangleTool : GraphicTool
    {
		private RectangleElement activeElement;
		public override GraphicElement ActiveElement
		{
			get { return activeElement; }
		}

		public RectangleTool(GraphicsEditor editor) : base(editor)
		{
		}

        public override void MouseDown(GraphicsEditorMouseEventArgs e)
        {
			base.MouseDown(e);
			activeElement = new RectangleElement();
			Editor.ExecuteCommand(new AppendElementCommand(Editor.Graphic, activeElement));
			Editor.Invalidate();
		}

        public override void MouseMove(GraphicsEditorMouseEventArgs e)
        {
			base.MouseMove(e);
			if (e.Button == MouseButtons.Left)
			{
				if (activeElement != null)
				{
					activeElement.Bounds = new RectangleF(startPosition.X, startPosition.Y, e.X - startPosition.X, e.Y - startPosition.Y);
				}
				Editor.Invalidate();
			}
        }

        public override void MouseUp(GraphicsEditorMouseEventArgs e)
        {
			// base.MouseUp runs while activeElement is still set, so the new rectangle is selected
			// and made active; clearing the reference first would skip that.
			base.MouseUp(e);
			if (activeElement != null)
			{
				activeElement.Bounds = new RectangleF(startPosition.X, startPosition.Y, e.X - startPosition.X, e.Y - startPosition.Y);
				activeElement = null;
			}
			Editor.Invalidate();
        }
	}
}
