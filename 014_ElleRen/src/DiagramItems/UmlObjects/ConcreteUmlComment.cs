/*
 * Draws a UML comment as a note with a folded top-right corner and lets its text be edited in
 * place. Draw builds the outline and fold polygons from Bounds and paints them with the item's
 * Style. GetFieldAt and GetCommentField expose the whole note as one multiline field named
 * Comment, and SetField writes an edited value under that name back to the UmlComment text. The
 * layout hash depends only on the comment text.
 */
using System;
using System.Drawing;
using System.Xml;
using System.Linq;
using System.Xml.Linq;
using ElleRen.DiagramItems.Concrete;
using ElleRen.Projecting;
using ElleRen.Visualisation;
using ElleRen.Visualisation.Enums;

namespace ElleRen.DiagramItems.UmlObjects
{
    [Serializable]
    public class ConcreteUmlComment : ConcreteEntity
    {
        protected ConcreteUmlComment()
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

        public override void Draw(DiagramDrawer drawer, DrawingParameters param)
        {
            // A zero width or height skips drawing entirely.
            if (Bounds.Width == 0 || Bounds.Height == 0)
            {
                return;
            }

            // The outline cuts a 10-unit diagonal off the top-right corner and repeats the first
            // point to close the shape. Bounds (0, 0, 100, 60) give the points (0,0), (90,0),
            // (100,10), (100,60), (0,60), (0,0).
            PointF[] mainPoints = new PointF[]
                                      {
                                          new PointF(Bounds.X, Bounds.Y),
                                          new PointF(Bounds.Right - 10, Bounds.Y),
                                          new PointF(Bounds.Right, Bounds.Y + 10),
                                          new PointF(Bounds.Right, Bounds.Bottom),
                                          new PointF(Bounds.X, Bounds.Bottom),
                                          new PointF(Bounds.X, Bounds.Y)
                                      };

            // For the same bounds, the fold triangle is (90,0), (100,10), (90,10), closed back at
            // (90,0), and insetBox is the 10 by 10 square around it.
            PointF[] insetShape = new PointF[]
                                      {
                                          new PointF(Bounds.Right - 10, Bounds.Y),
                                          new PointF(Bounds.Right, Bounds.Y + 10),
                                          new PointF(Bounds.Right - 10, Bounds.Y + 10),
                                          new PointF(Bounds.Right - 10, Bounds.Y),
                                      };

            RectangleF insetBox = new RectangleF(bounds.Right - 10, bounds.Y, 10, 10);

            // Selection and hover outlines are drawn first, and the shadow, fill and border are
            // painted after them; both outlines can appear together.
            if (param.IsSelected)
            {
                drawer.DrawPolygon(drawer.SelectionPen, mainPoints);
            }
            if (param.IsHover)
            {
                drawer.DrawPolygon(drawer.HoverPen, mainPoints);
            }

            drawer.DrawPolygonShadow(this, Style, mainPoints, bounds);
            drawer.DrawPolygonBackground(Style, mainPoints, bounds);
            drawer.DrawPolygonBorder(Style, mainPoints, bounds);

            // The fold is painted after the main shape, so it sits on top of the cut corner.
            drawer.DrawPolygonBackground(Style, insetShape, insetBox);
            drawer.DrawPolygonBorder(Style, insetShape, insetBox);

            StringFormat format = new StringFormat
                                      {
                                          Alignment = StringAlignment.Center,
                                          LineAlignment = StringAlignment.Center
                                      };

            // The text is centred both ways within the full bounds, including the fold area.
            drawer.DrawString(((UmlComment) DiagramItem).CommentText, Style.TextFont, Style.TextBrush, Bounds, format);
        }

        protected override int GetLayoutHash()
        {
            int result = 0;
            // Only the comment text feeds the hash, so geometry or style changes do not alter it,
            // and CommentText must not be null here.
            result += ((UmlComment) DiagramItem).CommentText.GetHashCode();
            return result;
        }

        public override DiagramItemField GetFieldAt(Point location)
        {
            // Any point inside the note maps to the comment field, and a point outside it returns
            // null.
            if (bounds.Contains(location))
            {
                return GetCommentField();
            }

            return null;
        }

        public override bool SetField(DiagramItemField field, string newValue)
        {
            // Matches the name given by GetCommentField; any other field name leaves the comment
            // unchanged and returns false.
            if (field.Name == "Comment")
            {
                ((UmlComment) DiagramItem).CommentText = newValue;
                return true;
            }
            return false;
        }

        protected override void SaveDetails(XmlTextWriter xw)
        {
        }

        protected override void SetDetailsFromXElement(XElement elem)
        {
        }

        protected override void LoadItemDetails(XElement elem)
        {
        }

        public DiagramItemField GetCommentField()
        {
            // The bounds are rounded to whole numbers from the float rectangle, so for example X
            // 10.6 becomes 11.
            return new DiagramItemField(this, "Comment", ((UmlComment) DiagramItem).CommentText)
                       {
                           MultilineText = true,
                           Bounds = Rectangle.Round(bounds)
                       };
        }
    }
}
