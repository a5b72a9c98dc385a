/*
 * Builds a polyline element from points sampled along a freehand drag, or extends an existing one.
 * On press it either continues the single selected polyline through
 * AppendPointsToPolylineElementCommand or appends a new polyline, then adds the press point. Moves
 * add points spaced more than 5 apart, and the release adds the final point if it is new.
 */
using GarreTix.Common.Utils;
using ElleRen.Core.CustomGraphics;
using ElleRen.Core.CustomGraphics.Commands;
using ElleRen.Core.DiagramRendering.Grips;
using System.Drawing;
using System.Windows.Forms;


namespace ElleRen.Dialogs.GraphicsEditor.Tools
{
	public class PolylineTool : GraphicTool
	{
		#region Variables

		private PolylineElement activeElement;
		private Point lastLocation;

		#endregion

		#region Properties

		public override GraphicElement ActiveElement
		{
			get { return activeElement; }
		}

		#endregion

		#region Constructors

		public PolylineTool(GraphicsEditor editor)
			: base(editor)
		{
		}

		#endregion

		#region GraphicTool Members

		public override void MouseDown(GraphicsEditorMouseEventArgs e)
		{
			base.MouseDown(e);

			activeElement = null;
			// Continues only when exactly one element is selected and the active element is a
			// polyline; otherwise a fresh polyline is appended.
			if (Editor.SelectedElements.Count == 1 && Editor.ActiveElement is PolylineElement)
				activeElement = Editor.ActiveElement as PolylineElement;
			if (activeElement == null)
			{
				activeElement = new PolylineElement();
				Editor.ExecuteCommand(new AppendElementCommand(Editor.Graphic, activeElement));
			}
			else
			{
				// Runs before the new points are added; the points of this stroke are then added
				// directly to the element.
				Editor.ExecuteCommand(new AppendPointsToPolylineElementCommand(Editor.Graphic, activeElement));
			}

			activeElement.AddPoint(e.Location);
			// Reference point for both the spacing check during moves and the duplicate check on
			// release.
			lastLocation = e.Location;
			Editor.Invalidate();
		}

		public override void MouseMove(GraphicsEditorMouseEventArgs e)
		{
			base.MouseMove(e);

			if (e.Button == MouseButtons.Left)
			{
				// Points are kept only once the distance from the last added point, per
				// MathUtils.GetPointDistance, exceeds 5, so slow drags do not pile up points.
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

			// A release exactly on the last added point adds nothing, e.g. a plain click leaves a
			// single point.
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
