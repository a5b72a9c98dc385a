/*
 * Lays out the BetterToolbar children of this container in rows, from the top down and left to
 * right. DoLayout works out each toolbar's row from its current Top divided by the first toolbar's
 * height. It shrinks a toolbar when the next one in its row starts earlier, and widens the last
 * toolbar of a row up to the container's right edge. A toolbar being dragged keeps its own Left.
 * The container's height then follows the bottom of the last toolbar placed.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GarreTix.Common.Gui.Rendering;

namespace GarreTix.Controls.BetterToolbars.Toolbar;

public partial class ToolbarContainer : UserControl
{
    public ToolbarContainer()
    {
        InitializeComponent();
    }

    protected override void OnResize(EventArgs e)
    {
        base.OnResize(e);

        // Layout is skipped when the control has no parent form, or when that form is minimized,
        // so toolbars are not resized against a minimized window.
        if (ParentForm == null || ParentForm.WindowState == FormWindowState.Minimized)
        {
            return;
        }

        DoLayout();
    }

    public void DoLayout()
    {
        var left = 0;
        var top = 0;
        int largestToolbarHeightInRow = 0;
        var toolbars = Controls.OfType<BetterToolbar>();

        var movingToolbar = toolbars.FirstOrDefault(x => x.Moving);

        Rectangle movingToolbarBounds = movingToolbar != null ? movingToolbar.RectangleToScreen(movingToolbar.ClientRectangle) : Rectangle.Empty;

        BetterToolbar previous = null;
        // Row height is taken from the first toolbar, or 20 when there is none. With a height of
        // 25, a toolbar at Top 30 falls into row floor(30 / 25) = 1.
        var toolbarHeight = toolbars.FirstOrDefault()?.Height ?? 20;

        var row = 0;
        // Rows come first, then Left within a row, so each toolbar is placed after those to its
        // left.
        foreach (var toolbar in toolbars.OrderBy(x => (int)Math.Floor((float)x.Top / toolbarHeight)).ThenBy(x => x.Left))
        {
            // New line
            if (row < Math.Floor((float)toolbar.Top / toolbarHeight))
            {
                left = 0;
                top += (largestToolbarHeightInRow == 0 ? 0 : largestToolbarHeightInRow + 1);
            }
            row = (int)Math.Floor((float)toolbar.Top / toolbarHeight);
            if (previous != null)
            {
                // If toolbar in same row as previous one
                if (previous.Top == toolbar.Top)
                {
                    // The space that is available to the left toolbar
                    var spaceUsed = left + previous.Width;
                    // The left neighbour may reach up to 1 pixel before this toolbar's start. That
                    // start is its current Left while being dragged, otherwise its
                    // PreferredLocation X, otherwise the neighbour's current right end. The result
                    // is never less than the neighbour's minimum width and never past the
                    // container edge. Example: neighbour at 0 with minimum 80, next start 200 and
                    // container width 500 give min(max(199, 80), 500) = 199.
                    var maximumPreviousToolbarSize = Math.Min(Math.Max((toolbar.Moving ? toolbar.Left : toolbar.PreferredLocation?.X ?? spaceUsed) - 1 - previous.Left, previous.GetMinWidth()), Width - previous.Left);

                    if (previous.Width > maximumPreviousToolbarSize)
                    {
                        previous.Width = maximumPreviousToolbarSize;
                    }

                    left += previous.Width + 1;
                }
                else
                {
                    // Resize to take up the remaining space in the client area
                    previous.Width = Math.Min(previous.GetMaxWidth(), Width - previous.Left);
                }
            }

            // A toolbar still sitting below the current row while the row already has content
            // starts a new row.
            if (toolbar.Top > top && left != 0)
            {
                left = 0;
                top += (largestToolbarHeightInRow == 0 ? 0 : largestToolbarHeightInRow + 1);
                largestToolbarHeightInRow = 0;
            }

            if (toolbar.Moving)
            {
                left = toolbar.Left;
            }

            toolbar.Location = new Point(left, top);
            toolbar.Height = toolbar.GetMinHeight();
            // The width limit uses the Left just assigned, so no toolbar extends past the
            // container.
            toolbar.Width = Math.Min(toolbar.GetMaxWidth(), Width - toolbar.Left);

            largestToolbarHeightInRow = Math.Max(largestToolbarHeightInRow, toolbar.Height);
            previous = toolbar;
        }

        if (previous != null)
        {
            // The last toolbar is given the rest of its row as well.
            previous.Width = Math.Min(previous.GetMaxWidth(), Width - previous.Left);
        }

        top += largestToolbarHeightInRow;

        Height = previous?.Bottom ?? 0;
    }

    protected override void OnPaint(PaintEventArgs e)
    {
        base.OnPaint(e);
        // Clears over whatever the base control painted, so the background is always the current
        // style's panel colour.
        e.Graphics.Clear(ApplicationRenderer.BasicStyle.PanelBackgroundColor);
    }

    internal void PerformMouseUp(MouseEventArgs e)
    {
        // Lets other code raise this control's MouseUp handling from outside.
        OnMouseUp(e);
    }
}
