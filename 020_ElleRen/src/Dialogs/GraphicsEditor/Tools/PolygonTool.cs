/*
 * Builds a path element from points sampled along a freehand drag, or extends an existing one. On
 * press it either continues the single selected path through AppendPointsToPathElementCommand or
 * appends a new path, then adds the press point. Moves add a point once the pointer is more than 5
 * from the last added point, and the release adds the final point if it differs.
 */
using GarreTix.Common.Utils;
using ElleRen.Core.CustomGraphics;
using ElleRen.Core.CustomGraphics.Commands;
using ElleRen.Core.DiagramRendering.Grips;
using System.Windows.Forms;
using System.Drawing;


namespace ElleRen.Dialogs.GraphicsEditor.Tools
{
	public class PolygonTool : GraphicTool
	{
		#region Variables

		private PathElement activeElement;
		private Point lastLocation;

		#endregion

		#region Properties

		public override GraphicElement ActiveElement
		{
			get { return activeElement; }
		}

		#endregion

		#region Constructors

		public PolygonTool(GraphicsEditor editor)
			: base(editor)
		{
		}

		#endregion

		#region GraphicTool Members

		public override void MouseDown(GraphicsEditorMouseEventArgs e)
		{
			base.MouseDown(e);

			activeElement = null;
			// Continues the active path only when exactly one element is selected and the active
			// element is a path; any other selection starts a new path.
			if (Editor.SelectedElements.Count == 1 && Editor.ActiveElement is PathElement)
				activeElement = Editor.ActiveElement as PathElement;
			if (activeElement == null)
			{
				activeElement = new PathElement();
				Editor.ExecuteCommand(new AppendElementCommand(Editor.Graphic, activeElement));
			}
			else
			{
				// The command runs before any point of this stroke is added; the points that
				// follow are added directly to the element.
				Editor.ExecuteCommand(new AppendPointsToPathElementCommand(Editor.Graphic, activeElement));
			}

			activeElement.AddPoint(e.Location);
			// Tracks the last added point, which both the distance check and the release check
			// compare against.
			lastLocation = e.Location;
			Editor.Invalidate();
		}

		public override void MouseMove(GraphicsEditorMouseEventArgs e)
		{
			base.MouseMove(e);

			if (e.Button == MouseButtons.Left)
			{
				// Thins the stroke: a pointer that stays within 5 of the last added point, as
				// measured by MathUtils.GetPointDistance, adds nothing.
				if (activeElement != null && MathUtils.GetPointDistance(lastLocation, e.Location) > 5)
				{
					activeElement.AddPoint(e.Location);
					lastLocation = e.Location;
				}

				Editor.Invalidate();
			}
		}

		public override void MouseUp(GraphicsEditorMouseEventArgs e)
		{
			base.MouseUp(e);
			
			// Skips a duplicate when the release lands exactly on the last added point, so a click
			// without moving adds just one point.
			if (lastLocation != e.Location)
			{
				activeElement.AddPoint(e.Location);
			}
			activeElement = null;

			Editor.Invalidate();
		}

		#endregion
	}
}
