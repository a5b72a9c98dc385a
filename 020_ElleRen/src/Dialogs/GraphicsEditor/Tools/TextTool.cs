/*
 * Lets the user drag out a rectangle to place a new text element and then starts in-place editing
 * on it. MouseDown appends the element through the editor's command execution and makes it active
 * at once. MouseMove resizes it while the left button is held, and MouseUp writes the final bounds
 * and hands it to field editing.
 */
using ElleRen.Core.CustomGraphics;
using ElleRen.Core.CustomGraphics.Commands;
using ElleRen.Core.DiagramRendering.Grips;
using System.Windows.Forms;
using System.Drawing;


namespace ElleRen.Dialogs.GraphicsEditor.Tools
{
	public class TextTool : GraphicTool
	{
		#region Variables

		private TextElement activeElement;

		#endregion

		#region Properties

		public override GraphicElement ActiveElement
		{
			get { return activeElement; }
		}

		#endregion

		#region Constructors

		public TextTool(GraphicsEditor editor)
			: base(editor)
		{
		}

		#endregion

		#region GraphicTool Members

		public override void MouseDown(GraphicsEditorMouseEventArgs e)
		{
			base.MouseDown(e);

			activeElement = new TextElement();
			Editor.ExecuteCommand(new AppendElementCommand(Editor.Graphic, activeElement));
			// Made active on the press, so the element is the editor's active one throughout the
			// drag.
			Editor.ActiveElement = activeElement;
			Editor.Invalidate();
		}

		public override void MouseMove(GraphicsEditorMouseEventArgs e)
		{
			base.MouseMove(e);

			if (e.Button == MouseButtons.Left)
			{
				// Bounds run from the press point to the pointer; dragging up or left gives
				// negative sizes, e.g. start (40,40) and pointer (10,60) gives width -30 and
				// height 20.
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
				// Editing starts after the base MouseUp has selected the element and before the
				// final bounds are set.
				Editor.StartFieldEditing(activeElement);
				activeElement.Bounds = new RectangleF(startPosition.X, startPosition.Y, e.X - startPosition.X, e.Y - startPosition.Y);
				// Cleared so later moves without a press do not resize this element.
				activeElement = null;
			}

			Editor.Invalidate();
		}

		#endregion
	}
}
