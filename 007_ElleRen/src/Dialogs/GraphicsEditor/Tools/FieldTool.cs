/*
 * Places a field element by dragging a box, and every element this tool instance creates carries
 * the field name given to its constructor. A press appends the element through an undoable
 * command, left-button moves resize it, and release sets its final bounds after the base MouseUp
 * has selected it.
 */
using System.Drawing;
using ElleRen.Core.CustomGraphics;
using ElleRen.Core;
using Color = System.Drawing.Color;
using ElleRen.Core.CustomGraphics.Commands;

namespace ElleRen.Dialogs.GraphicsEditor.Tools
{
	public class FieldTool : GraphicTool
	{
		private FieldElement activeElement;
		public override GraphicElement ActiveElement
		{
			get { return activeElement; }
		}
		
		private string fieldName;

		public FieldTool(GraphicsEditor editor, string fieldName) : base(editor)
		{
			this.fieldName = fieldName;
		}

		public override void MouseDown(GraphicsEditorMouseEventArgs e)
		{
			base.MouseDown(e);
			activeElement = new FieldElement(fieldName);
			Editor.ExecuteCommand(new AppendElementCommand(Editor.Graphic, activeElement));
			Editor.Invalidate();
		}

		public override void MouseMove(GraphicsEditorMouseEventArgs e)
		{
			base.MouseMove(e);
			if (e.Button == System.Windows.Forms.MouseButtons.Left)
			{
				if (activeElement != null)
				{
					// Width and height are the cursor minus the press point, so dragging left or
					// up gives negative values: a drag from (10,10) to (4,30) gives width -6 and
					// height 20.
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
