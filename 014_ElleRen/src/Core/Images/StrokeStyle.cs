using System;
using System.Collections.Generic;
using System.Drawing;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Images
{
    /// <summary>A preset of freehand strokes: its name, the pen's width and the style the stroke is painted with.</summary>
    public class StrokeStyle
    {
        public StrokeStyle(string name, double penWidth, ItemStyle style)
        {
            Name = name;
            PenWidth = penWidth;
            Style = style;
        }

        public string Name { get; }

        public double PenWidth { get; }

        public ItemStyle Style { get; }
    }

    /// <summary>The freehand stroke presets that the ribbon's gallery offers.</summary>
    public class StrokeStyleLibrary
    {
        public static StrokeStyleLibrary Default { get; } = new StrokeStyleLibrary();

        public IReadOnlyList<StrokeStyle> Styles { get; } = new List<StrokeStyle>
        {
            Create("Pen", 2, Color.Black, Color.Black),
            Create("Marker", 6, Color.RoyalBlue, Color.RoyalBlue),
            Create("Highlighter", 12, Color.FromArgb(0, Color.Yellow), Color.FromArgb(120, Color.Yellow)),
        };

        private static StrokeStyle Create(string name, double penWidth, Color border, Color background)
        {
            var style = new ItemStyle(name) { BackgroundColor = background, ShadowVisible = false };
            style.Border.BorderColor = border;
            style.Border.BorderWidth = 1;
            return new StrokeStyle(name, penWidth, style);
        }
    }

    /// <summary>Sample shapes that previews draw.</summary>
    public static class ShapeLibrary
    {
        /// <summary>The points of a wave-like stroke across the rectangle, as a hand draws it, for a curve through them.</summary>
        public static PointF[] GetStroke(Rectangle bounds)
        {
            const int count = 7;
            var points = new PointF[count];
            float margin = bounds.Height / 4f;
            for (int i = 0; i < count; i++)
            {
                float x = bounds.X + margin + (bounds.Width - 2 * margin) * i / (count - 1);
                float y = bounds.Y + bounds.Height / 2f + (float)Math.Sin(i * Math.PI / 2) * (bounds.Height / 2f - margin);
                points[i] = new PointF(x, y);
            }
            return points;
        }
    }
}
