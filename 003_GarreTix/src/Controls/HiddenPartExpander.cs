using System;
using System.Drawing;
using System.Windows.Forms;

namespace GarreTix.Controls
{
    /// <summary>
    /// A thin strip standing for a hidden part of a control (a toolbar): a click on it raises
    /// Expanded, so the owner shows the part, and the strip hides itself.
    /// </summary>
    public class HiddenPartExpander : Control
    {
        private bool hover;

        public event EventHandler Expanded;

        public HiddenPartExpander()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
            Cursor = Cursors.Hand;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            e.Graphics.Clear(hover ? SystemColors.ControlLight : BackColor);
            // A small arrow pointing down in the middle of the strip.
            int x = Width / 2, size = Math.Max(2, Height / 3), y = (Height - size) / 2;
            e.Graphics.FillPolygon(SystemBrushes.ControlDarkDark, new[] { new Point(x - size, y), new Point(x + size, y), new Point(x, y + size) });
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            hover = true;
            Invalidate();
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            hover = false;
            Invalidate();
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            Visible = false;
            Expanded?.Invoke(this, EventArgs.Empty);
        }
    }
}
