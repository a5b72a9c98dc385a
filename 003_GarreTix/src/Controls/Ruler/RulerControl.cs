/*
 * Paints a ruler strip along one side of a zoomable canvas, using only its public settings. A
 * paint pass shades the selected span if asked, then derives pixels per unit from Unit at the
 * graphics DPI times Zoom. It draws minor ticks, then labelled major ticks, and draws the cursor
 * line at Position last so it sits over them. Setting a property does not invalidate the control,
 * so nothing changes on screen until it repaints.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using GarreTix.Common.Geometry;

namespace GarreTix.Controls.Ruler
{
    /// <summary>
    /// The ruler beside a zoomable canvas: ticks every TickFrequency units and a labelled main tick
    /// every MainTickFrequency units of Unit, shifted by the canvas scroll Offset (pixels) and scaled
    /// by Zoom. Position marks the cursor in canvas pixels; with ShowSelection the span from
    /// StartPosition to Position is shaded.
    /// </summary>
    public class RulerControl : Control
    {
        public RulerControl()
        {
            // ResizeRedraw repaints the whole strip on resize, because tick positions depend on
            // its length.
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
        }

        public RulerOrientation Orientation { get; set; }
        public float TickFrequency { get; set; } = 2F;
        public float MainTickFrequency { get; set; } = 50F;
        public float Zoom { get; set; } = 1F;
        public int Offset { get; set; }
        public int Position { get; set; }
        public int StartPosition { get; set; }
        public bool ShowSelection { get; set; }
        public Color CursorColor { get; set; } = Color.DodgerBlue;
        public Color SelectionColor { get; set; } = Color.FromArgb(50, 30, 144, 255);
        public LengthUnit Unit { get; set; } = LengthUnit.Pixel;

        private bool Horizontal => Orientation == RulerOrientation.Horizontal;

        /// <summary>Canvas pixels to the ruler's coordinate along its axis.</summary>
        private float ToScreen(float canvasPixels) => canvasPixels * Zoom - Offset;

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var g = e.Graphics;
            int length = Horizontal ? Width : Height;
            int depth = Horizontal ? Height : Width;
            float dpi = g.DpiX;
            if (ShowSelection)
            {
                // StartPosition and Position are in canvas pixels and may come in either order.
                // Min and max keep the shaded width positive.
                float a = ToScreen(Math.Min(StartPosition, Position)), b = ToScreen(Math.Max(StartPosition, Position));
                using var brush = new SolidBrush(SelectionColor);
                g.FillRectangle(brush, Horizontal ? new RectangleF(a, 0, b - a, depth) : new RectangleF(0, a, depth, b - a));
            }
            // As an example, if one unit comes to 4 pixels after zoom, the default frequencies put
            // minor ticks every 8 pixels and labelled ticks every 200 pixels.
            float pixelsPerUnit = Unit.GetPrecisePixels(1f, dpi) * Zoom;
            float minor = TickFrequency * pixelsPerUnit;
            float major = MainTickFrequency * pixelsPerUnit;
            using (var pen = new Pen(ForeColor))
            using (var brush = new SolidBrush(ForeColor))
            {
                // Minor ticks closer than 2 pixels, and labelled ticks closer than 8, are skipped
                // entirely, so zooming far out leaves no solid band.
                if (minor >= 2)
                {
                    // Starting at minus Offset mod minor lines the first tick up with the scrolled
                    // grid. With Offset 25 and minor 8, ticks fall at -1, 7, 15 and so on.
                    for (float p = -(Offset % minor); p < length; p += minor)
                        DrawTick(g, pen, p, depth, depth / 4);
                }
                if (major >= 8)
                {
                    // This is the last major step at or before Offset. With Offset 450 and major
                    // 200 it gives 400, drawn at -50, then 600 drawn at 150.
                    float first = (float)Math.Floor(Offset / major) * major;
                    for (float v = first; v - Offset < length; v += major)
                    {
                        float p = v - Offset;
                        DrawTick(g, pen, p, depth, depth / 2);
                        // Each label converts the zoomed pixel value back to units, with at most
                        // two decimals in the current culture. With 4 pixels per unit, 400 and 600
                        // read 100 and 150.
                        string label = (v / pixelsPerUnit).ToString("0.##", CultureInfo.CurrentCulture);
                        if (Horizontal)
                            g.DrawString(label, Font, brush, p + 2, 0);
                        else
                            g.DrawString(label, Font, brush, 0, p + 2);
                    }
                }
            }
            using (var cursorPen = new Pen(CursorColor))
                DrawTick(g, cursorPen, ToScreen(Position), depth, depth);
        }

        private void DrawTick(Graphics g, Pen pen, float p, int depth, int size)
        {
            // Ticks grow inward from the far edge, which is the bottom of a horizontal ruler or
            // the right edge of a vertical one. The size argument sets how far in they reach.
            if (Horizontal)
                g.DrawLine(pen, p, depth - size, p, depth);
            else
                g.DrawLine(pen, depth - size, p, depth, p);
        }
    }
}
