/*
 * Moves the real mouse cursor to a point given in diagram coordinates. PerformAction goes ahead
 * only if the main window is a MainForm and a canvas exists. It asks the canvas to navigate to the
 * point. Then, if the active MDI child is an EditorForm, it converts the point to screen
 * coordinates through that editor's active diagram control and moves the cursor there in steps.
 * Navigation runs before the conversion, so the screen position is read after the canvas
 * navigation has happened.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using GarreTix.Common.Geometry;
using ElleRen.Core.CommandProcessing;

namespace ElleRen.Actions.Assistant
{
    public class NavigateToDiagramPositionAction : ApplicationAction
    {
        private Point positionInDiagram;

        public NavigateToDiagramPositionAction(CommandContext context, Point positionInDiagram) : base(context)
        {
            this.positionInDiagram = positionInDiagram;
        }

        protected override void PerformAction()
        {
            if (!(Context.Processor.MainApplicationForm is MainForm))
            {
                return;
            }
            if (Context.Processor.Canvas == null)
            {
                return;
            }
            // A zero-size rectangle stands for the single point, because both the canvas
            // navigation and the screen conversion take rectangles.
            Rectangle diagramRectangle = new Rectangle(positionInDiagram, Size.Empty);
            Context.Processor.Canvas.Navigate(diagramRectangle);

            if (Context.Processor.MainApplicationForm.ActiveMdiChild is Forms.EditorForm)
            {
                var diagramControl = (Context.Processor.MainApplicationForm.ActiveMdiChild as Forms.EditorForm).ActiveDiagramControl;
                // There are two conversions: diagram to the control's client coordinates, then
                // client to screen coordinates. Cursor.Position works in screen coordinates.
                Rectangle screenRectangle = diagramControl.RectangleToScreen(diagramControl.DiagramRectangleToScreen(diagramRectangle));
                NavigateToPosition(screenRectangle.Location);
            }
        }

        /// <summary>
        /// Moves the cursor in a straight line from its current position to targetPoint, setting
        /// each intermediate point and pausing 50 ms after every one.
        /// </summary>
        public void NavigateToPosition(Point targetPoint)
        {
            var line = new Line(Cursor.Position, targetPoint);
            int steps = GetStepsForLength(line.GetLength());
            // The loop runs steps+1 times, from fraction 0 (the start) to exactly 1 (the target).
            // For example, a 100-pixel line gives 5 steps, so the cursor visits 0, 0.2, 0.4, 0.6,
            // 0.8 and 1.0 over about 300 ms.
            for (int i = 0; i <= steps; i++)
            {
                Cursor.Position = Point.Round(line.GetPointOfLine((float)i / steps));
                Thread.Sleep(50);
            }
            // processing all events caused by moving the mouse
            Application.DoEvents();
        }

        /// <summary>
        /// Uses one step per 20 pixels, rounded up, with at least 1 so the loop never divides by
        /// zero. For example, length 45 gives ceil(2.25) = 3, and length 0 gives 1.
        /// </summary>
        private int GetStepsForLength(double length)
        {
            return Math.Max(1, (int)Math.Ceiling(length / 20));
        }
    }
}
