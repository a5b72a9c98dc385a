/*
 * Draws a UML note as a rectangle whose top-right corner is folded over by 10 units, with the
 * comment text inside the padded bounds. The layout hash depends only on the comment text. Any
 * click inside the bounds maps to a single multi-line comment field, which also serves as the
 * default field. GetAutoSize measures the text to suggest bounds that keep the current position.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Drawing.Drawing2D;
using ElleRen.Core.DiagramRendering;
using System.Xml.Linq;
using ElleRen.ProjectXml;
using ElleRen.Core.Projecting;
using ElleRen.Core.Utils;
using ElleRen.Core.DiagramItems.Common;
using ElleRen.Core.DiagramItems.Concrete;

namespace ElleRen.Core.DiagramItems.UmlObjects
{
    [System.Serializable()]
    public class ConcreteUmlComment : ConcreteEntity<UmlComment>, IUmlComment
    {
        #region Construction

        protected ConcreteUmlComment() : base()
        {
        }

        public ConcreteUmlComment(UmlComment umlComment)
            : base(umlComment)
        {
        }

        public ConcreteUmlComment(UmlComment umlComment, RectangleF bounds)
            : base(umlComment, bounds)
        {
        }

        #endregion

        #region Defaults

        public override RectangleF GetDefaultBounds()
        {
            return new RectangleF(50, 50, 140, 100);
        }

        #endregion

        #region Drawing

        protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
        {
            // GDI+ seems to choke on one-dimensional simple shapes.
            if (Bounds.Width == 0 || Bounds.Height == 0) return;

            // The body outline runs clockwise and repeats the first point to close it. The top
            // edge stops 10 short of the right side, and a diagonal cuts off the corner.
            PointF[] commentAreaPoints = new PointF[]
            { 
                new PointF(Bounds.X, Bounds.Y),
                new PointF(Bounds.Right - 10, Bounds.Y),
                new PointF(Bounds.Right, Bounds.Y + 10),
                new PointF(Bounds.Right, Bounds.Bottom),
                new PointF(Bounds.X, Bounds.Bottom),
                new PointF(Bounds.X, Bounds.Y) 
            };

            // This triangle is the folded flap. It is filled and bordered after the body, so it
            // sits on top of the cut corner.
            var commentCornerPoints = new PointF[]
            { 
                new PointF(Bounds.Right - 10, Bounds.Y),
                new PointF(Bounds.Right, Bounds.Y + 10),
                new PointF(Bounds.Right - 10, Bounds.Y + 10),
                new PointF(Bounds.Right - 10, Bounds.Y) 
            };

            // The flap's 10 x 10 box is passed as the bounds for its background and border, just
            // as the full bounds are passed for the body.
            RectangleF commentCornerBounds = new RectangleF(bounds.Right - 10, bounds.Y, 10, 10);

            if (param.IsSelected) drawer.DrawPolygon(drawer.SelectionPen, commentAreaPoints);
            if (param.IsHover) drawer.DrawPolygon(drawer.HoverPen, commentAreaPoints);

            drawer.DrawPolygonShadow(Style, commentAreaPoints, bounds);
            drawer.DrawPolygonBackground(Style, commentAreaPoints, bounds);
            drawer.DrawPolygonBorder(Style, commentAreaPoints, bounds);

            drawer.DrawPolygonBackground(Style, commentCornerPoints, commentCornerBounds);
            drawer.DrawPolygonBorder(Style, commentCornerPoints, commentCornerBounds);

            // The text is laid out inside the bounds shrunk by the style padding.
            RectangleF innerCommentBounds = DrawingUtils.GetInnerBounds(bounds, Style.Padding);

            string actualCommentText = ModelElement.CommentText;
            drawer.DrawString(actualCommentText, Style.TextStyle, innerCommentBounds);

            // The text is highlighted only when highlighting is on and the drawer targets this
            // element's comment part.
            if (drawer.HighlightEnabled)
            {
                if (drawer.HighlightElement == this && drawer.HighlightPartType == PartType.Comment)
                {
                    drawer.DrawTextHighlight(Style.TextStyle, actualCommentText, Bounds);
                }
            }
        }

        protected override int GetLayoutHash()
        {
            // Only the comment text feeds the hash, and null text leaves it at 0. The base hash is
            // not included.
            int hash = 0;
            var c = ModelElement;
            if (c.CommentText != null) hash += c.CommentText.GetHashCode();
            return hash;
        }

        #endregion

        protected override DiagramNavigableField GetFieldAtNormalized(Point location)
        {
            // The whole note is one editable field, so any point inside the bounds returns the
            // comment field and any point outside returns null.
            if (bounds.Contains(location))
            {
                return GetCommentField();
            }

            return null;
        }

        #region Save & Load

        public override void SaveDetails(SimXmlWriter sxw)
        {
        }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
        }

        public override void LoadItemDetails(SimXmlReader reader, XElement elem)
        {
        }

        #endregion

        #region IComment Members

        public DiagramNavigableField GetCommentField()
        {
            // The field covers the full rounded bounds and carries the current comment text.
            return DiagramNavigableField.GetMultiLineTextField(this, null, DiagramNavigablePartTypes.Comment, ModelElement.CommentText, Rectangle.Round(bounds), false);
        }

        #endregion

        public override DiagramNavigableField GetDefaultField()
        {
            return GetCommentField();
        }

        public override RectangleF GetAutoSize(DiagramDrawer drawer, bool includeNested = true, int maxWidth = 0)
        {
            // A maxWidth of 0 means "no caller limit", and the text is then wrapped at 300.
            float realMaxWidth = maxWidth == 0 ? 300 : maxWidth;
            float autoWidth = 60;
            float autoHeight = 0;

            var commentSize = drawer.MeasureOtherString(Style, ModelElement.CommentText, realMaxWidth);
            var autoCommentWidth = commentSize.Width + 5;
            // The width never drops below 60. For example, text measuring 30 wide gives 35, which
            // stays at 60, while text measuring 120 wide gives 125.
            if (autoCommentWidth > autoWidth) autoWidth = autoCommentWidth;
            autoHeight += commentSize.Height;

            // Padding is added and the result is rounded up. For example, text of 120 x 40 with
            // padding of 10 each way gives 135 x 50 at the current X and Y.
            return new RectangleF(Bounds.X, Bounds.Y, (int)Math.Ceiling((autoWidth + Style.Padding.Horizontal)), (int)Math.Ceiling(autoHeight + Style.Padding.Vertical));
        }
    }
}
