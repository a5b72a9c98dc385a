/*
 * The borders of a box, held in one of two modes: a single shared border for all four sides, or
 * separate left, right, top and bottom borders. Side getters fall back to the shared border, so
 * callers always read a side's effective border. Setting one side converts shared mode into
 * per-side mode first, so the other sides keep looking the same. Drawing methods render the whole
 * box, or just the top, middle or bottom slice of a box split into parts. The XML form stores each
 * border as an attribute parsed by BorderDefinition.
 */
using GarreTix.Common.Geometry;
using System.Drawing.Drawing2D;
using System.Drawing;
using GarreTix.Common.Drawing;
using GarreTix.Common.Utils;
using System.Xml.Linq;
using System.Xml;
using GarreTix.Common.TextRendering.Objects;

namespace GarreTix.Common.TextRendering
{
    [Serializable]
    public class BordersDefinition
    {
        /// <summary>
        /// Setting a non-null shared border drops all per-side borders, returning to shared mode.
        /// Setting null leaves the per-side borders as they are.
        /// </summary>
        public BorderDefinition Border
        {
            get { return border; }
            set 
            {
                border = value;
                if(border != null)
                {
                    leftBorder = null;
                    rightBorder = null;
                    topBorder = null;
                    bottomBorder = null;
                }
            }
        }

        /// <summary>
        /// Each side reads its own border first and the shared one second. Either may be null,
        /// meaning no line on that side.
        /// </summary>
        public BorderDefinition LeftBorder
        {
            get { return leftBorder ?? border; }
            // Before assigning, the shared border is spread to all four sides and cleared. For
            // example, with a shared border of 1 Black, setting LeftBorder to 2 Red leaves left at
            // 2 Red, the other three sides at 1 Black, and Border at null.
            set { ClearDefaultBorderIfNeeded(); leftBorder = value; }
        }

        public BorderDefinition RightBorder
        {
            get { return rightBorder ?? border; }
            set { ClearDefaultBorderIfNeeded(); rightBorder = value; }
        }

        public BorderDefinition TopBorder
        {
            get { return topBorder ?? border; }
            set { ClearDefaultBorderIfNeeded(); topBorder = value; }
        }

        public BorderDefinition BottomBorder
        {
            get { return bottomBorder ?? border; }
            set { ClearDefaultBorderIfNeeded(); bottomBorder = value;}
        }

        private BorderDefinition border = new BorderDefinition(1, Color.Black);
        private BorderDefinition leftBorder;
        private BorderDefinition rightBorder;
        private BorderDefinition topBorder;
        private BorderDefinition bottomBorder;

        /// <summary>
        /// Copies all five references, so both objects share the same BorderDefinition instances.
        /// These cannot be changed from outside their class.
        /// </summary>
        public BordersDefinition(BordersDefinition definition)
        {
            this.border = definition.border;
            this.leftBorder = definition.leftBorder;
            this.rightBorder = definition.rightBorder;
            this.topBorder = definition.topBorder;
            this.bottomBorder = definition.bottomBorder;
        }

        public BordersDefinition(BorderDefinition border)
        {
            this.border = border;
        }

        /// <summary>
        /// Puts the object in per-side mode with no shared border. A side left null draws no line.
        /// </summary>
        public BordersDefinition(BorderDefinition left = null, BorderDefinition right = null, BorderDefinition top = null, BorderDefinition bottom = null)
        {
            this.border = null;
            this.leftBorder = left;
            this.rightBorder = right;
            this.topBorder = top;
            this.bottomBorder = bottom;
        }

        /// <summary>
        /// Writes attributes only, so the caller must already have started the element they belong
        /// to. Null borders are skipped.
        /// </summary>
        public void SaveAttributes(XmlTextWriter writer)
        {
            if(this.border != null)
                SaveBorder(writer, this.border, "border");

            SaveBorder(writer, this.leftBorder, "left-border");
            SaveBorder(writer, this.rightBorder, "right-border");
            SaveBorder(writer, this.topBorder, "top-border");
            SaveBorder(writer, this.bottomBorder, "bottom-border");
        }

        private void SaveBorder(XmlTextWriter writer, BorderDefinition border, string attributeName)
        {
            if(border != null)
                writer.WriteAttributeString(attributeName, border.GetXmlText());
        }

        /// <summary>
        /// Fields are set directly, bypassing the property setters, so both modes can be filled at
        /// once here. If both appear, the drawing methods use the shared border, because they test
        /// Border first.
        /// </summary>
        public static BordersDefinition FromXElement(XElement xElem)
        {
            if(xElem == null) return null;

            var result = new BordersDefinition(null, null, null, null);
            result.border = BorderDefinition.FromXmlText(XmlUtils.GetValue(xElem.Attribute("border")));
            result.leftBorder = BorderDefinition.FromXmlText(XmlUtils.GetValue(xElem.Attribute("left-border")));
            result.rightBorder = BorderDefinition.FromXmlText(XmlUtils.GetValue(xElem.Attribute("right-border")));
            result.topBorder = BorderDefinition.FromXmlText(XmlUtils.GetValue(xElem.Attribute("top-border")));
            result.bottomBorder = BorderDefinition.FromXmlText(XmlUtils.GetValue(xElem.Attribute("bottom-border")));
            return result;
        }

        public void DrawBorders(IGraphics g, RectangleF bounds)
        {
            DrawBorders(g, Rectangle.Round(bounds));
        }

        /// <summary>
        /// In shared mode one rectangle is drawn. Otherwise each side present is drawn on its own
        /// edge.
        /// </summary>
        public void DrawBorders(IGraphics g, Rectangle bounds)
        {
            if(Border != null)
            {
                g.DrawRectangle(Border.GetPen(), bounds);
            }
            else
            {
                if(LeftBorder != null)
                    DrawingUtils.DrawLeftBorder(g, LeftBorder.GetPen(), bounds);
                if(RightBorder != null)
                    DrawingUtils.DrawRightBorder(g, RightBorder.GetPen(), bounds);
                if(TopBorder != null)
                    DrawingUtils.DrawTopBorder(g, TopBorder.GetPen(), bounds);
                if(BottomBorder != null)
                    DrawingUtils.DrawBottomBorder(g, BottomBorder.GetPen(), bounds);
            }
        }

        public void DrawTopPart(IGraphics g, RectangleF bounds)
        {
            DrawTopPart(g, Rectangle.Round(bounds));
        }

        /// <summary>
        /// Draws the first slice of a box split across parts: both sides and the top edge, but no
        /// bottom edge.
        /// </summary>
        public void DrawTopPart(IGraphics g, Rectangle bounds)
        {
            if(Border != null)
            {
                using(var pen = Border.GetPen())
                {
                    DrawingUtils.DrawLeftBorder(g, pen, bounds);
                    DrawingUtils.DrawRightBorder(g, pen, bounds);
                    DrawingUtils.DrawTopBorder(g, pen, bounds);
                }
            }
            else
            {
                if(LeftBorder != null)
                    DrawingUtils.DrawLeftBorder(g, LeftBorder.GetPen(), bounds);
                if(RightBorder != null)
                    DrawingUtils.DrawRightBorder(g, RightBorder.GetPen(), bounds);
                if(TopBorder != null)
                    DrawingUtils.DrawTopBorder(g, TopBorder.GetPen(), bounds);
            }
        }

        public void DrawMiddlePart(IGraphics g, RectangleF bounds)
        {
            DrawMiddlePart(g, Rectangle.Round(bounds));
        }

        /// <summary>
        /// Draws a slice between first and last: only the left and right edges, so the box reads as
        /// one piece across parts.
        /// </summary>
        public void DrawMiddlePart(IGraphics g, Rectangle bounds)
        {
            if(Border != null)
            {
                using(var pen = Border.GetPen())
                {
                    DrawingUtils.DrawLeftBorder(g, pen, bounds);
                    DrawingUtils.DrawRightBorder(g, pen, bounds);
                }
            }
            else
            {
                if(LeftBorder != null)
                    DrawingUtils.DrawLeftBorder(g, LeftBorder.GetPen(), bounds);
                if(RightBorder != null)
                    DrawingUtils.DrawRightBorder(g, RightBorder.GetPen(), bounds);
            }
        }

        public void DrawBottomPart(IGraphics g, RectangleF bounds)
        {
            DrawBottomPart(g, Rectangle.Round(bounds));
        }

        /// <summary>
        /// Draws the last slice: both sides and the bottom edge, closing the box opened by
        /// DrawTopPart.
        /// </summary>
        public void DrawBottomPart(IGraphics g, Rectangle bounds)
        {
            if(Border != null)
            {
                using(var pen = Border.GetPen())
                {
                    DrawingUtils.DrawLeftBorder(g, pen, bounds);
                    DrawingUtils.DrawRightBorder(g, pen, bounds);
                    DrawingUtils.DrawBottomBorder(g, pen, bounds);
                }
            }
            else
            {
                if(LeftBorder != null)
                    DrawingUtils.DrawLeftBorder(g, LeftBorder.GetPen(), bounds);
                if(RightBorder != null)
                    DrawingUtils.DrawRightBorder(g, RightBorder.GetPen(), bounds);
                if(BottomBorder != null)
                    DrawingUtils.DrawBottomBorder(g, BottomBorder.GetPen(), bounds);
            }
        }

        /// <summary>
        /// True only when no border of any kind is stored.
        /// </summary>
        public bool IsEmpty()
        {
            return border == null && leftBorder == null && rightBorder == null && topBorder == null && bottomBorder == null;
        }

        /// <summary>
        /// True when each of the five stored borders is null, Color.Transparent or zero width. For
        /// example, a shared border of width 0 with a transparent left border and no other sides
        /// gives true. A single visible border anywhere gives false.
        /// </summary>
        public bool IsInvisible()
        {
            if(border == null || border.Color == Color.Transparent || border.Width == 0f)
            {
                if(leftBorder == null || leftBorder.Color == Color.Transparent || leftBorder.Width == 0f)
                {
                    if(rightBorder == null || rightBorder.Color == Color.Transparent || rightBorder.Width == 0f)
                    {
                        if(topBorder == null || topBorder.Color == Color.Transparent || topBorder.Width == 0f)
                        {
                            return bottomBorder == null || bottomBorder.Color == Color.Transparent || bottomBorder.Width == 0f;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Does nothing in per-side mode. In shared mode it hands the one shared instance to all
        /// four sides, so the caller's following assignment changes just one side.
        /// </summary>
        private void ClearDefaultBorderIfNeeded()
        {
            if(border != null)
            {
                rightBorder = border;
                topBorder = border;
                bottomBorder = border;
                leftBorder = border;
                border = null;
            }
        }
    }
}
