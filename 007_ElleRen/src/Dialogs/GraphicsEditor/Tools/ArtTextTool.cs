/*
 * Creates an art text element by dragging. A press appends a new element to the graphic through an
 * undoable command and makes it active, each left-button move resizes it from the press point to
 * the cursor, and release fixes its bounds and opens field editing on it. The base MouseUp must
 * run while activeElement is still set, because it selects the element through ActiveElement
 * before the reference is cleared.
 */
using System.Drawing;
using System.Windows.Forms;
using ElleRen.Core.CustomGraphics;
using ElleRen.Core;
using Color = System.Drawing.Color;
using ElleRen.Core.CustomGraphics.Commands;

namespace ElleRen.Dialogs.GraphicsEditor.Tools
{
    public class ArtTextTool : GraphicTool
    {
		private ArtTextElement activeElement;
		public override GraphicElement ActiveElement
		{
			get { return activeElement; }
		}

		public ArtTextTool(GraphicsEditor editor) : base(editor)
		{
		}

        public override void MouseDown(GraphicsEditorMouseEventArgs e)
        {
			base.MouseDown(e);
			activeElement = new ArtTextElement();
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
				// Field editing is started before the final bounds are assigned from the release
				// point.
				Editor.StartFieldEditing(activeElement);
				activeElement.Bounds = new RectangleF(startPosition.X, startPosition.Y, e.X - startPosition.X, e.Y - startPosition.Y);
				activeElement = null;
			}
			Editor.Invalidate();
        }
	}
}
