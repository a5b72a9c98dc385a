/*
 * Creates a text element by dragging a box. The press appends a new text element through an
 * undoable command and makes it active at once, left-button moves resize it from the press point,
 * and release fixes its bounds and starts field editing. The base MouseUp runs first, while the
 * reference is still set, so the element gets selected.
 */
using System.Drawing;
using System.Windows.Forms;
using ElleRen.Core.CustomGraphics;
using ElleRen.Core;
using Color = System.Drawing.Color;
using ElleRen.Core.CustomGraphics.Commands;

namespace ElleRen.Dialogs.GraphicsEditor.Tools
{
    public class TextTool : GraphicTool
    {
		private TextElement activeElement;
		public override GraphicElement ActiveElement
		{
			get { return activeElement; }
		}

		public TextTool(GraphicsEditor editor) : base(editor)
		{
		}

        public override void MouseDown(GraphicsEditorMouseEventArgs e)
        {
			base.MouseDown(e);
			activeElement = new TextElement();
			Editor.ExecuteCommand(new AppendElementCommand(Editor.Graphic, activeElement));
			Editor.ActiveElement = activeElement;
			Editor.Invalidate();
		}

        public override void MouseMove(GraphicsEditorMouseEventArgs e)
        {
			base.MouseMove(e);
			if (e.Button == MouseButtons.Left)
			{
				if (activeElement != null)
				{
					// Dragging left or up from the press point gives a negative width or height.
					activeElement.Bounds = new RectangleF(startPosition.X, startPosition.Y, e.X - startPosition.X, e.Y - startPosition.Y);
				}
				Editor.Invalidate();
			}
        }

        public override void MouseUp(GraphicsEditorMouseEventArgs e)
        {
			base.MouseUp(e);
			if (activeElement != null)
			{
				// Editing starts before the bounds are set from the release point.
				Editor.StartFieldEditing(activeElement);
				activeElement.Bounds = new RectangleF(startPosition.X, startPosition.Y, e.X - startPosition.X, e.Y - startPosition.Y);
				activeElement = null;
			}
			Editor.Invalidate();
        }
	}
}
