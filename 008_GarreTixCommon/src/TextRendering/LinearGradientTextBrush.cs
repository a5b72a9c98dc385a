/*
 * A TextBrush that paints with a two-colour linear gradient in one of four directions, and saves
 * to and loads from a "linear-gradient-brush" element. GetBrush reuses the base class's
 * CachedBrush while both the bounds and the graphics object are unchanged. Otherwise it builds a
 * new LinearGradientBrush over the bounds, because the gradient's geometry depends on the
 * rectangle. Equality and hashing use the two colours and the mode but not the cache.
 */
using System;
using System.Drawing;
using GarreTix.Common.Drawing;
using System.Xml;
using System.Xml.Linq;
using System.Drawing.Drawing2D;
using GarreTix.Common.Utils;

namespace GarreTix.Common.TextRendering
{
    [Serializable]
    public class LinearGradientTextBrush : TextBrush, IDisposable
    {
        /// <summary>
        /// The rectangle the current CachedBrush was built for, compared on each GetBrush call.
        /// </summary>
        private RectangleF cachedBounds;

        Color color1;

        public Color Color1
        {
            get { return color1; }
            set { color1 = value; }
        }
        Color color2;

        public Color Color2
        {
            get { return color2; }
            set { color2 = value; }
        }
        LinearGradientMode mode;

        public LinearGradientMode Mode
        {
            get { return mode; }
            set { mode = value; }
        }

        public LinearGradientTextBrush(Color color1, Color color2, LinearGradientMode mode)
        {
            this.color1 = color1;
            this.color2 = color2;
            this.mode = mode;
        }

        public override Brush GetBrush(IGraphics g, RectangleF bounds)
        {
            // Bounds must match exactly as floats, and the graphics object is compared with ==, so
            // a slightly shifted rectangle builds a new brush.
            if (CachedBrush != null && cachedBounds == bounds && CachedForGraphics == g)
                return CachedBrush;

            cachedBounds = bounds;
            CachedBrush = new LinearGradientBrush(bounds, color1, color2, mode);
            CachedForGraphics = g;
            return CachedBrush;            
        }

        public override bool Equals(object obj)
        {
            var t = obj as LinearGradientTextBrush;
            if (t == null) return false;
            // Color equality in System.Drawing also compares the named-colour state, so Color.Red
            // and Color.FromArgb(255, 0, 0) count as different.
            if (t.color1 != color1)
                return false;
            if (t.color2 != color2)
                return false;
            if (t.mode != mode)
                return false;

            return true;
        }

        public override void SaveToXml(XmlTextWriter writer)
        {
            writer.WriteStartElement("linear-gradient-brush");
            writer.WriteAttributeString("color1", DrawingUtils.GetColorHexString(color1));
            writer.WriteAttributeString("color2", DrawingUtils.GetColorHexString(color2));
            writer.WriteAttributeString("mode", ModeToString(mode));
            writer.WriteEndElement();
        }

        /// <summary>
        /// Any mode outside the four listed is written as "", which ModeFromString reads back as
        /// Vertical.
        /// </summary>
        string ModeToString(LinearGradientMode mode)
        {
            switch (mode)
            {
                case LinearGradientMode.Vertical:
                    return "Vertical";
                case LinearGradientMode.Horizontal:
                    return "Horizontal";
                case LinearGradientMode.BackwardDiagonal:
                    return "BackwardDiagonal";
                case LinearGradientMode.ForwardDiagonal:
                    return "ForwardDiagonal";
            }

            return "";
        }

        /// <summary>
        /// Case-sensitive; a missing, empty or unknown attribute gives Vertical.
        /// </summary>
        static LinearGradientMode ModeFromString(string mode)
        {
            switch (mode)
            {
                case "Vertical":
                    return LinearGradientMode.Vertical;
                case "Horizontal":
                    return LinearGradientMode.Horizontal;
                case "BackwardDiagonal":
                    return LinearGradientMode.BackwardDiagonal;
                case "ForwardDiagonal":
                    return LinearGradientMode.ForwardDiagonal;
            }

            return LinearGradientMode.Vertical;
        }

        public static LinearGradientTextBrush? LoadFromXml(XElement xElement)
        {
            // A null element gives a null brush. The colour attributes are otherwise passed to
            // HexToColor whether or not they are present.
            if (xElement == null)
                return null;

            var color1 = DrawingUtils.HexToColor(XmlUtils.GetValue(xElement.Attribute("color1")));
            var color2 = DrawingUtils.HexToColor(XmlUtils.GetValue(xElement.Attribute("color2")));
            var mode = ModeFromString(XmlUtils.GetValue(xElement.Attribute("mode")));

            return new LinearGradientTextBrush(color1, color2, mode);
        }

        public override Color GetColor()
        {
            // A gradient has no single colour, so the start colour stands in for it.
            return color1;
        }

        public override int GetHashCode()
        {
            // Different weights for each field make swapped colours usually hash differently.
            // Equal brushes share all three fields and so always share a hash.
            return color1.GetHashCode() + color2.GetHashCode() * 2 + mode.GetHashCode() * 3;
        }
    }
}
