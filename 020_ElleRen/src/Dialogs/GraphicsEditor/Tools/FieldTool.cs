/*
 * Places a new field element, tied to the field name given at construction, by dragging out its
 * bounds. The press appends it to the graphic through the editor's command execution, left-button
 * moves resize it from the press point, and the release fixes the bounds. Unlike the text tools,
 * no editing is started.
 */
using ElleRen.Core.CustomGraphics;
using ElleRen.Core.CustomGraphics.Commands;
using ElleRen.Core.DiagramRendering.Grips;
using System.Windows.Forms;
using System.Drawing;


namespace ElleRen.Dialogs.GraphicsEditor.Tools
{
	public class FieldTool : GraphicTool
	{
		#region Variables

		private FieldElement activeElement;
		/// <summary>
		/// Passed unchanged to every FieldElement this tool creates, so one tool instance always
		/// makes elements for the same field.
		/// </summary>
		private string fieldName;

		#endregion

		#region Properties

		public override GraphicElement ActiveElement
		{
			get { return activeElement; }
		}

		#endregion

		#region Constructors

		public FieldTool(GraphicsEditor editor, string fieldName)
			: base(editor)
		{
			this.fieldName = fieldName;
		}

		#endregion

		#region GraphicTool Members

		public override void MouseDown(GraphicsEditorMouseEventArgs e)
		{
			base.MouseDown(e);

			// Every press makes a new element, so each drag adds another field element.
			activeElement = new FieldElement(fieldName);
			Editor.ExecuteCommand(new AppendElementCommand(Editor.Graphic, activeElement));
			Editor.Invalidate();
		}

		public override void MouseMove(GraphicsEditorMouseEventArgs e)
		{
			base.MouseMove(e);

			if (e.Button == MouseButtons.Left)
			{
				// Bounds run from the press point to the pointer; a drag up or left yields
				// negative width or height.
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
				// Cleared after the base MouseUp has selected the element, so later moves without
				// a press change nothing.
				activeElement = null;
			}

			Editor.Invalidate();
		}

		#endregion
	}
}
