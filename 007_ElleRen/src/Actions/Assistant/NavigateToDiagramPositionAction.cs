/*
 * Scrolls the canvas to a diagram point, then glides the mouse cursor to where that point appears
 * on screen. PerformAction does nothing unless the main form is a MainForm and a canvas exists.
 * The cursor moves only when the active MDI child is an EditorForm. NavigateToPosition walks the
 * cursor along a straight line in steps of at most 20 pixels and pauses 50 ms at each step.
 */
using System.Drawing;

using GarreTix.Common.Geometry;
using ElleRen.Core.CommandProcessing;
using System.Windows.Forms;
using System;
using ElleRen.Forms;

namespace ElleRen.Actions.Assistant
{
	public class NavigateToDiagramPositionAction : ApplicationAction
	{
        private Point positionInDiagram;

        public NavigateToDiagramPositionAction(CommandContext context, Point positionInDiagram)
            : base(context)
        {
            this.positionInDiagram = positionInDiagram;
        }

        protected override void PerformAction()
        {
            if (!(Context.Processor.MainApplicationForm is MainForm))
                return;

            if (Context.Processor.Canvas == null)
                return;

            // A zero-size rectangle at the point, so Navigate is given a single location.
            Rectangle targetRectangle = new Rectangle(positionInDiagram, Size.Empty);
            Context.Processor.Canvas.Navigate(targetRectangle);

            if (Context.Processor.MainApplicationForm.GetActiveMdiChild() is EditorForm)
            {
                EditorForm editorForm = Context.Processor.MainApplicationForm.GetActiveMdiChild() as EditorForm;
                SimDiagramControl control = editorForm.ActiveDiagramControl;

                // Converts diagram coordinates to control client coordinates, then to screen
                // coordinates for Cursor.Position.
                Rectangle screenRect = control.RectangleToScreen(control.DiagramRectangleToScreen(targetRectangle));
                NavigateToPosition(screenRect.Location);
            }
        }

        public void NavigateToPosition(Point targetPoint)
        {
            Point screenPoint = Cursor.Position;
            Line line = new Line(screenPoint, targetPoint);

            // A 50-pixel distance gives Ceiling(2.5) = 3 steps, so i runs from 0 to 3 with
            // fractions 0, 1/3, 2/3 and 1, and the last position lands exactly on the target.
            int steps = this.GetStepsForLength(line.GetLength());
            for (int i = 0; i <= steps; ++i)
            {
                PointF midPoint = line.GetPointOfLine((float)i / (float)steps);
                Cursor.Position = Point.Round(midPoint);
                System.Threading.Thread.Sleep(50);
            }

            // Lets pending UI messages run once the blocking glide loop has finished.
            Application.DoEvents();
        }

        private int GetStepsForLength(double length)
        {
            return (int)Math.Ceiling(length / 20);
        }
    }
}
