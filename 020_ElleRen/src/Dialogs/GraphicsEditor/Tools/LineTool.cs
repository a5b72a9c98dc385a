/*
 * Draws a straight line element by dragging. The press creates and appends a line that starts at
 * the pointer. Left-button moves update its end point, and the release sets the final end point
 * and releases the element.
 */
using ElleRen.Core.CustomGraphics;
using ElleRen.Core.CustomGraphics.Commands;
using ElleRen.Core.DiagramRendering.Grips;
using System.Windows.Forms;
using System.Drawing;


namespace ElleRen.Dialogs.GraphicsEditor.Tools
{
	public class LineTool : GraphicTool
	{
		#region Variables

		private LineElement activeElement;
		private Point lastLocation;

		#endregion

		#region Properties

		public override GraphicElement ActiveElement
		{
			get { return activeElement; }
		}

		#endregion

		#region Constructors

		public LineTool(GraphicsEditor editor)
			: base(editor)
		{
		}

		#endregion

		#region GraphicTool Members

		public override void MouseDown(GraphicsEditorMouseEventArgs e)
		{
			base.MouseDown(e);

			// The element is appended first and its start point is written straight to it after
			// the command has run.
			activeElement = new LineElement();
			Editor.ExecuteCommand(new AppendElementCommand(Editor.Graphic, activeElement));
			activeElement.StartPoint = e.Location;
			lastLocation = e.Location;
			Editor.Invalidate();
		}

		public override void MouseMove(GraphicsEditorMouseEventArgs e)
		{
			base.MouseMove(e);

			if (e.Button == MouseButtons.Left)
			{
				if (activeElement != null)
				{
					// Only the end point follows the pointer; the start stays at the press
					// location.
					activeElement.EndPoint = e.Location;
				}

				Editor.Invalidate();
			}
		}

		public override void MouseUp(GraphicsEditorMouseEventArgs e)
		{
			base.MouseUp(e);

			// Expects a MouseDown to have created the element; the base call has already selected
			// it by this point.
			activeElement.EndPoint = e.Location;
			activeElement = null;

			Editor.Invalidate();
		}

		#endregion
	}
}
