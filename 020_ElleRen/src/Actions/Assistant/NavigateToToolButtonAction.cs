/*
 * Moves the mouse cursor onto a named button in the main window's expander toolbox. PerformAction
 * needs the main window to be a MainForm with a toolbox, and it looks the button up by toolName
 * among the displayed groups. If both the button and its group are found, it makes the group
 * visible, refreshes the toolbox, scrolls to the button and moves the cursor step by step to the
 * button's screen center. The cursor motion is the same as in NavigateToDiagramPositionAction.
 */
using System;
using System.Threading;
using ElleRen.Core.CommandProcessing;
using GarreTix.Common.Geometry;
using GarreTix.Controls.ExpanderToolbar;
using System.Windows.Forms;
using System.Drawing;
using GarreTix.Common.Drawing;

namespace ElleRen.Actions.Assistant
{
    public class NavigateToToolButtonAction : ApplicationAction
    {
        private string toolName;

        public NavigateToToolButtonAction(CommandContext context, string toolName) : base(context)
        {
            this.toolName = toolName;
        }

        protected override void PerformAction()
        {
            if (!(Context.Processor.MainApplicationForm is MainForm))
            {
                return;
            }
            ExpanderToolbar toolbox = ((MainForm)Context.Processor.MainApplicationForm).GetToolbox();
            if (toolbox == null)
            {
                return;
            }
            ExpanderGroup group = null;
            // The search returns the button and, through the out parameter, its group. The code
            // continues only when both are non-null, so an unknown toolName does nothing.
            GarreTix.Controls.ExpanderToolbar.Button button = toolbox.FindButtonInDisplayedGroups(toolName, out group);
            if (button != null && group != null)
            {
				if (!group.Visible)
                {
                    group.Visible = true;
                }
                // The refresh and the scroll to the button run before the bounds are read, so the
                // center is taken from the toolbox's updated state.
                toolbox.Refresh();
                toolbox.NavigateToButton(button);
                // The center of the button's screen bounds is rounded to whole pixels because
                // Cursor.Position takes an integer Point.
                Point buttonPoint = Point.Round(toolbox.GetButtonScreenBounds(button).GetCenterOfRectangle());
                NavigateToPosition(buttonPoint);
            }
        }

        public void NavigateToPosition(Point targetPoint)
        {
            var line = new Line(Cursor.Position, targetPoint);
            int steps = GetStepsForLength(line.GetLength());
            // Runs steps+1 times so the final position is exactly targetPoint. Fraction i/steps
            // goes from 0 to 1.
            for (int i = 0; i <= steps; i++)
            {
                Cursor.Position = Point.Round(line.GetPointOfLine((float)i / steps));
                Thread.Sleep(50);
            }
            // processing all events caused by moving the mouse
            Application.DoEvents();
        }

        /// <summary>
        /// Uses one step per 20 pixels, rounded up, and at least 1. For example, 61 pixels gives 4
        /// steps and 5 cursor positions.
        /// </summary>
        private int GetStepsForLength(double length)
        {
            return Math.Max(1, (int)Math.Ceiling(length / 20));
        }
    }
}
