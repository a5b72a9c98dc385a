/*
 * Draws an ellipse by dragging. The press appends an empty ellipse element through an undoable
 * command, left-button moves set its bounds from the press point to the cursor, and release sets
 * the final bounds and clears the tool's reference. Unlike the text tools, it does not make the
 * element active on press; the base MouseUp selects it and makes it active.
 */
using System.Drawing;
using System.Windows.Forms;
using ElleRen.Core.CustomGraphics;
using ElleRen.Core;
using Color = System.Drawing.Color;
using ElleRen.Core.CustomGraphics.Commands;

namespace ElleRen.Dialogs.GraphicsEditor.Tools
{
	public class EllipseTool : GraphicTool
	{
		private EllipseElement activeElement;
		public override GraphicElement ActiveElement
		{
			get { return activeElement; }
		}

		public EllipseTool(GraphicsEditor editor) : base(editor)
		{
		}

		public override void MouseDown(GraphicsEditorMouseEventArgs e)
		{
			base.MouseDown(e);
			activeElement = new EllipseElement();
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
