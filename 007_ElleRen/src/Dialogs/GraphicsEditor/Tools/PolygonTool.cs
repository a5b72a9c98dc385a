/*
 * Draws freehand paths. A press either starts a new path element or, when exactly one element is
 * selected and the active one is a path, continues that path; either way an undoable command is
 * executed before points are added. Holding the left button adds sampled points, and release adds
 * the final point and ends the stroke.
 */
using System.Drawing;
using System.Windows.Forms;
using ElleRen.Core.CustomGraphics;
using ElleRen.Core;
using Color = System.Drawing.Color;
using ElleRen.Core.CustomGraphics.Commands;
using GarreTix.Common.Utils;

namespace ElleRen.Dialogs.GraphicsEditor.Tools
{
	public class PolygonTool : GraphicTool
	{
		private PathElement activeElement;
		private Point lastLocation;
		public override GraphicElement ActiveElement
		{
			get { return activeElement; }
		}

		public PolygonTool(GraphicsEditor editor) : base(editor)
		{
		}

		public override void MouseDown(GraphicsEditorMouseEventArgs e)
		{
			base.MouseDown(e);
			activeElement = null;
			if (Editor.SelectedElements.Count == 1)
			{
				if (Editor.ActiveElement is PathElement)
				{
					activeElement = Editor.ActiveElement as PathElement;
				}
			}
			if (activeElement == null)
			{
				activeElement = new PathElement();
				Editor.ExecuteCommand(new AppendElementCommand(Editor.Graphic, activeElement));
			}
			else
			{
				Editor.ExecuteCommand(new AppendPointsToPathElementCommand(Editor.Graphic, activeElement));
			}
			activeElement.AddPoint(e.Location);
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
					// A point is added only when it is more than 5 units from the last added
					// point, so a distance of exactly 5 adds nothing; lastLocation moves only when
					// a point is added, so short moves add up until they pass the threshold.
					if (MathUtils.GetPointDistance(lastLocation, e.Location) > 5)
					{
						activeElement.AddPoint(e.Location);
						lastLocation = e.Location;
					}
				}
				Editor.Invalidate();
			}
		}

		public override void MouseUp(GraphicsEditorMouseEventArgs e)
		{
			base.MouseUp(e);
			// The release point is skipped when it equals the last added point, so a click without
			// movement leaves a single point.
			if (lastLocation != e.Location)
			{
				activeElement.AddPoint(e.Location);
			}
			activeElement = null;
			Editor.Invalidate();
		}
	}
}
