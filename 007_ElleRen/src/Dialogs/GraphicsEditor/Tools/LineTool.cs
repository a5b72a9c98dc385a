/*
 * Draws a straight line. A press appends a new line element through an undoable command and sets
 * its start point, left-button moves put its end point at the cursor, and release sets the final
 * end point after the base MouseUp has selected the element.
 */
using System.Drawing;
using System.Windows.Forms;
using ElleRen.Core.CustomGraphics;
using ElleRen.Core;
using Color = System.Drawing.Color;
using ElleRen.Core.CustomGraphics.Commands;

namespace ElleRen.Dialogs.GraphicsEditor.Tools
{
	public class LineTool : GraphicTool
	{
		private LineElement activeElement;
		private Point lastLocation;
		public override GraphicElement ActiveElement
		{
			get { return activeElement; }
		}

		public LineTool(GraphicsEditor editor) : base(editor)
		{
		}

		public override void MouseDown(GraphicsEditorMouseEventArgs e)
		{
			base.MouseDown(e);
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
					activeElement.EndPoint = e.Location;
				}
				Editor.Invalidate();
			}
		}

		public override void MouseUp(GraphicsEditorMouseEventArgs e)
		{
			base.MouseUp(e);
			// A click without movement leaves the start and end points equal, both at the press
			// location.
			activeElement.EndPoint = e.Location;
			activeElement = null;
			Editor.Invalidate();
		}
	}
}
