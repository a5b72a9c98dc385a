/*
 * Moves the mouse cursor onto a named tool's button in the main form's toolbox. It needs a
 * MainForm and a toolbox, then searches only the displayed groups for the button. It makes the
 * button's group visible, refreshes the toolbox and scrolls it to the button, then glides the
 * cursor to the button's screen center. If either the button or its group is not found, nothing
 * happens.
 */
using System.Drawing;
using System.Windows.Forms;
using GarreTix.Controls.ExpanderToolbar;
using GarreTix.Common.Geometry;
using GarreTix.Common.Drawing;
using ElleRen.Core.CommandProcessing;
using ElleRen.Configuration;
using System;

namespace ElleRen.Actions.Assistant
{
	public class NavigateToToolButtonAction : ApplicationAction
	{
        private string toolName;

        public NavigateToToolButtonAction(CommandContext context, string toolName)
            : base(context)
        {
            this.toolName = toolName;
        }

        protected override void PerformAction()
        {
            if (!(Context.Processor.MainApplicationForm is MainForm))
                return;

            ExpanderToolbar toolbox = ((MainForm)Context.Processor.MainApplicationForm).GetToolbox();
            if (toolbox == null)
                return;

            // find button
            ExpanderGroup group = null;
            GarreTix.Controls.ExpanderToolbar.Button button = toolbox.FindButtonInDisplayedGroups(this.toolName, out group);

            if (button != null && group != null)
            {
                // show group if necessary
                if (!group.Visible)
                {
                    group.Visible = true;
                }

                // Refreshed after the group may have been made visible, so the layout is current
                // before the button's screen bounds are read.
                toolbox.Refresh();
                toolbox.NavigateToButton(button);
                Rectangle buttonRect = toolbox.GetButtonScreenBounds(button);
                // Point.Round snaps the floating-point center to the nearest whole pixel for the
                // cursor.
                Point point = Point.Round(DrawingUtils.GetCenterOfRectangle(buttonRect));
                NavigateToPosition(point);
            }
        }

        public void NavigateToPosition(Point targetPoint)
        {
            Point screenPoint = Cursor.Position;
            Line line = new Line(screenPoint, targetPoint);

            // One step per started 20 pixels. A 45-pixel line gives 3 steps and 4 cursor
            // positions, including the start and the end.
            int steps = this.GetStepsForLength(line.GetLength());
            for (int i = 0; i <= steps; ++i)
            {
                PointF midPoint = line.GetPointOfLine((float)i / (float)steps);
                Cursor.Position = Point.Round(midPoint);
                System.Threading.Thread.Sleep(50);
            }

            Application.DoEvents();
        }

        private int GetStepsForLength(double length)
        {
            return (int)Math.Ceiling(length / 20);
        }
    }
}
