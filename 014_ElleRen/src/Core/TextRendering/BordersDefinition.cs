/*
 * Describes the frame drawn around a text block. The frame is either one uniform border used for
 * all four sides or separate optional left, right, top and bottom borders. The public setters keep
 * these two modes apart, but the copy constructor and FromXElement assign fields directly, so
 * after loading both can be set at once. Drawing then uses the uniform border and ignores the
 * sides. Borders are written to and read from XML as the attributes border, left-border,
 * right-border, top-border and bottom-border. The Draw*Part methods split the frame so a block
 * drawn in stacked pieces still ends up with one outline.
 */
using System;
using System.Drawing;
using System.Xml;
using RenneTo;
using System.Xml.Linq;

namespace ElleRen.Core.TextRendering
{
    [Serializable()]
    public class BordersDefinition
    {
        /// <summary>
        /// Per-side borders, where null means that side is not drawn. Drawing looks at them only
        /// while the uniform border is null.
        /// </summary>
        private BorderDefinition leftBorder;
        private BorderDefinition rightBorder;
        private BorderDefinition topBorder;
        private BorderDefinition bottomBorder;

        /// <summary>
        /// Setting a non-null uniform border clears all four side borders. Setting null leaves the
        /// sides untouched.
        /// </summary>
        public BorderDefinition Border
        {
            get { return border; }
            set { border = value; if (border != null) { leftBorder = rightBorder = topBorder = bottomBorder = null; } }
        }

        /// <summary>
        /// Each side setter drops the uniform border first, so assigning any side, even null,
        /// switches to per-side mode and discards the uniform border.
        /// </summary>
        public BorderDefinition LeftBorder
        {
            get { return leftBorder; }
            set { if (border != null) { border = null; } leftBorder = value; }
        }

        public BorderDefinition RightBorder
        {
            get { return rightBorder; }
            set { if (border != null) { border = null; } rightBorder = value; }
        }

        public BorderDefinition TopBorder
        {
            get { return topBorder; }
            set { if (border != null) { border = null; } topBorder = value; }
        }

        public BorderDefinition BottomBorder
        {
            get { return bottomBorder; }
            set { if (border != null) { border = null; } bottomBorder = value; }
        }

        /// <summary>
        /// The field initializer runs before every constructor body, and each constructor below
        /// then assigns border itself.
        /// </summary>
        private BorderDefinition border = new BorderDefinition(1.0F, Color.Black);

        /// <summary>
        /// Copies all five fields as they are, bypassing the setters, so the source's mode carries
        /// over, including a loaded mix of uniform and side borders.
        /// </summary>
        public BordersDefinition(BordersDefinition definition)
        {
            border = definition.border;
            leftBorder = definition.leftBorder;
            rightBorder = definition.rightBorder;
            topBorder = definition.topBorder;
            bottomBorder = definition.bottomBorder;
        }

        /// <summary>
        /// Uniform mode with the given border on every side. Passing null leaves every border null,
        /// which IsEmpty reports as empty.
        /// </summary>
        public BordersDefinition(BorderDefinition border)
        {
            this.border = border;
        }

        /// <summary>
        /// Per-side mode. With no arguments this gives a definition with nothing to draw.
        /// </summary>
        public BordersDefinition(BorderDefinition left = null, BorderDefinition right = null,
            BorderDefinition top = null, BorderDefinition bottom = null)
        {
            border = null;
            leftBorder = left;
            rightBorder = right;
            topBorder = top;
            bottomBorder = bottom;
        }

        /// <summary>
        /// The uniform border is written unless it is exactly 1.0 wide and black. For example,
        /// width 2 black is written and width 1 black is not. A null border falls through to
        /// SaveBorder, which writes nothing. Color equality also compares how the colour was made,
        /// so a black built from ARGB values is not equal to Color.Black and gets written.
        /// </summary>
        public void SaveAttributes(XmlTextWriter writer)
        {
            if (border == null || border.Color != Color.Black || border.Width != 1.0F)
            {
                SaveBorder(writer, border, "border");
            }
            SaveBorder(writer, leftBorder, "left-border");
            SaveBorder(writer, rightBorder, "right-border");
            SaveBorder(writer, topBorder, "top-border");
            SaveBorder(writer, bottomBorder, "bottom-border");
        }

        /// <summary>
        /// Writes one attribute holding the border's GetXmlText form. Null borders are skipped, so
        /// no attribute is written for them.
        /// </summary>
        private void SaveBorder(XmlTextWriter writer, BorderDefinition border, string attributeName)
        {
            if (border != null)
            {
                writer.WriteAttributeString(attributeName, border.GetXmlText());
            }
        }

        /// <summary>
        /// Returns null for a null element. Each attribute value read by GetValue is parsed by
        /// BorderDefinition.FromXmlText. The fields are assigned directly, so the setters' mutual
        /// clearing does not apply, and a uniform border and side borders may both come back
        /// non-null.
        /// </summary>
        public static BordersDefinition FromXElement(XElement xElem)
        {
            if (xElem == null)
            {
                return null;
            }
            BordersDefinition res = new BordersDefinition(left: null, right: null, top: null, bottom: null);
            res.border = BorderDefinition.FromXmlText(Utils.XmlUtils.GetValue(xElem.Attribute("border")));
            res.leftBorder = BorderDefinition.FromXmlText(Utils.XmlUtils.GetValue(xElem.Attribute("left-border")));
            res.rightBorder = BorderDefinition.FromXmlText(Utils.XmlUtils.GetValue(xElem.Attribute("right-border")));
            res.topBorder = BorderDefinition.FromXmlText(Utils.XmlUtils.GetValue(xElem.Attribute("top-border")));
            res.bottomBorder = BorderDefinition.FromXmlText(Utils.XmlUtils.GetValue(xElem.Attribute("bottom-border")));
            return res;
        }

        /// <summary>
        /// Rectangle.Round rounds each of X, Y, Width and Height to the nearest integer, so {10.4,
        /// 5.6, 99.7, 20.2} becomes {10, 6, 100, 20}. The integer overload then does the drawing.
        /// </summary>
        public void DrawBorders(IGraphics g, RectangleF bounds)
        {
            DrawBorders(g, Rectangle.Round(bounds));
        }

        /// <summary>
        /// A uniform border draws one rectangle with its pen. Otherwise each non-null side is drawn
        /// with its own pen, so a definition with no borders draws nothing.
        /// </summary>
        public void DrawBorders(IGraphics g, Rectangle bounds)
        {
            if (Border != null)
            {
                g.DrawRectangle(Border.GetPen(), bounds);
            }
            else
            {
                if (LeftBorder != null)
                {
                    Utils.DrawingUtils.DrawLeftBorder(g, LeftBorder.GetPen(), bounds);
                }
                if (RightBorder != null)
                {
                    Utils.DrawingUtils.DrawRightBorder(g, RightBorder.GetPen(), bounds);
                }
                if (TopBorder != null)
                {
                    Utils.DrawingUtils.DrawTopBorder(g, TopBorder.GetPen(), bounds);
                }
                if (BottomBorder != null)
                {
                    Utils.DrawingUtils.DrawBottomBorder(g, BottomBorder.GetPen(), bounds);
                }
            }
        }

        public void DrawTopPart(IGraphics g, RectangleF bounds)
        {
            DrawTopPart(g, Rectangle.Round(bounds));
        }

        /// <summary>
        /// Top piece of a frame drawn in stacked pieces: both sides and the top edge, but no
        /// bottom. Stacked with DrawMiddlePart and DrawBottomPart pieces, it forms one closed
        /// outline. The uniform pen is disposed after all three edges are drawn.
        /// </summary>
        public void DrawTopPart(IGraphics g, Rectangle bounds)
        {
            if (Border != null)
            {
                using (var pen = Border.GetPen())
                {
                    Utils.DrawingUtils.DrawLeftBorder(g, pen, bounds);
                    Utils.DrawingUtils.DrawRightBorder(g, pen, bounds);
                    Utils.DrawingUtils.DrawTopBorder(g, pen, bounds);
                }
            }
            else
            {
                if (LeftBorder != null)
                {
                    Utils.DrawingUtils.DrawLeftBorder(g, LeftBorder.GetPen(), bounds);
                }
                if (RightBorder != null)
                {
                    Utils.DrawingUtils.DrawRightBorder(g, RightBorder.GetPen(), bounds);
                }
                if (TopBorder != null)
                {
                    Utils.DrawingUtils.DrawTopBorder(g, TopBorder.GetPen(), bounds);
                }
            }
        }

        public void DrawMiddlePart(IGraphics g, RectangleF bounds)
        {
            DrawMiddlePart(g, Rectangle.Round(bounds));
        }

        /// <summary>
        /// Middle pieces get only the left and right edges, which carry the sides between the top
        /// and bottom pieces.
        /// </summary>
        public void DrawMiddlePart(IGraphics g, Rectangle bounds)
        {
            if (Border != null)
            {
                using (var pen = Border.GetPen())
                {
                    Utils.DrawingUtils.DrawLeftBorder(g, pen, bounds);
                    Utils.DrawingUtils.DrawRightBorder(g, pen, bounds);
                }
            }
            else
            {
                if (LeftBorder != null)
                {
                    Utils.DrawingUtils.DrawLeftBorder(g, LeftBorder.GetPen(), bounds);
                }
                if (RightBorder != null)
                {
                    Utils.DrawingUtils.DrawRightBorder(g, RightBorder.GetPen(), bounds);
                }
            }
        }

        public void DrawBottomPart(IGraphics g, RectangleF bounds)
        {
            DrawBottomPart(g, Rectangle.Round(bounds));
        }

        /// <summary>
        /// Bottom piece: both sides plus the bottom edge, which closes the frame opened by
        /// DrawTopPart.
        /// </summary>
        public void DrawBottomPart(IGraphics g, Rectangle bounds)
        {
            if (Border != null)
            {
                using (var pen = Border.GetPen())
                {
                    Utils.DrawingUtils.DrawLeftBorder(g, pen, bounds);
                    Utils.DrawingUtils.DrawRightBorder(g, pen, bounds);
                    Utils.DrawingUtils.DrawBottomBorder(g, pen, bounds);
                }
            }
            else
            {
                if (LeftBorder != null)
                {
                    Utils.DrawingUtils.DrawLeftBorder(g, LeftBorder.GetPen(), bounds);
                }
                if (RightBorder != null)
                {
                    Utils.DrawingUtils.DrawRightBorder(g, RightBorder.GetPen(), bounds);
                }
                if (BottomBorder != null)
                {
                    Utils.DrawingUtils.DrawBottomBorder(g, BottomBorder.GetPen(), bounds);
                }
            }
        }

        /// <summary>
        /// True only when all five borders are null. A zero-width or transparent border still
        /// counts as present here, unlike in IsInvisible.
        /// </summary>
        public bool IsEmpty()
        {
            return Border == null & LeftBorder == null & RightBorder == null & TopBorder == null & BottomBorder == null;
        }

        /// <summary>
        /// True when every border, uniform or side, is null, is the named Transparent colour, or is
        /// 0 wide. For example, a uniform border of width 0 plus a transparent left side gives
        /// true.
        /// </summary>
        public bool IsInvisible()
        {
            return (Border == null || Border.Color == Color.Transparent || Border.Width == 0) &&
                (LeftBorder == null || LeftBorder.Color == Color.Transparent || LeftBorder.Width == 0) &&
                (RightBorder == null || RightBorder.Color == Color.Transparent || RightBorder.Width == 0) &&
                (TopBorder == null || TopBorder.Color == Color.Transparent || TopBorder.Width == 0) &&
                (BottomBorder == null || BottomBorder.Color == Color.Transparent || BottomBorder.Width == 0);
        }
    }
}
