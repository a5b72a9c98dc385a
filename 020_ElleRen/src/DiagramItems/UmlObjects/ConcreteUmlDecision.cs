/*
 * Draws a UML decision node as a diamond whose corners are the midpoints of the sides of the
 * item's bounding rectangle, and maps a position along its outline to a pixel point on that
 * diamond. Draw builds one closed path and hands it to the drawer for the selection and hover
 * outlines, then for the shadow, background and border. The three XML detail hooks are empty, so
 * this item adds nothing of its own to saving or loading.
 */
using System;
using System.Linq.Expressions;
using System.Security.Permissions;

using System.Drawing;
using System.Drawing.Drawing2D;

using SD = System.Drawing;

using ElleRen.DiagramItems.Concrete;
using ElleRen.Projecting;
using ElleRen.Personalization;
using ElleRen.Visualisation;
using ElleRen.ProjectXml;

using System.Xml;
using System.Xml.Linq;

namespace ElleRen.DiagramItems.UmlObjects
{
    [Serializable]
    public class ConcreteUmlDecision : ConcreteEntity
    {
        protected ConcreteUmlDecision() { }

        public ConcreteUmlDecision(UmlDecision umlDecision) : base(umlDecision)
        {
        }

        public ConcreteUmlDecision(UmlDecision umlDecision, RectangleF bounds) : base(umlDecision,bounds)
        {
        }

        public override void Draw(DiagramDrawer drawer, DrawingParameters param)
        {
            GraphicsPath graphic = new GraphicsPath();

            // Add the diamond
            graphic.StartFigure();
            // Edges run clockwise from the top midpoint: top to right, right to bottom, bottom to
            // left, and left back to top.
            graphic.AddLine(Bounds.X + Bounds.Width / 2f , Bounds.Y, Bounds.Right , Bounds.Y + Bounds.Height / 2);
            graphic.AddLine(Bounds.Right , Bounds.Y + Bounds.Height / 2, Bounds.X + Bounds.Width / 2 , Bounds.Bottom);
            graphic.AddLine(Bounds.X + Bounds.Width / 2, Bounds.Bottom, Bounds.X , Bounds.Y + Bounds.Height / 2);
            graphic.AddLine(Bounds.X , Bounds.Y + Bounds.Height / 2, Bounds.X + Bounds.Width / 2, Bounds.Y);
            graphic.CloseFigure();

            // Selection and hover are checked separately, so a selected item under the mouse gets
            // both outlines before the shadow, background and border are drawn.
            if (param.IsSelected)
                drawer.DrawPath(drawer.SelectionPen, graphic);
            if (param.IsHover)
                drawer.DrawPath(drawer.HoverPen, graphic);

            drawer.DrawPathShadow(this, Style, graphic, bounds);
            drawer.DrawPathBackground(Style, graphic, bounds);
            drawer.DrawPathBorder(Style, graphic, bounds);
        }

        protected override void SaveDetails(XmlTextWriter xw) {}
        protected override void SetDetailsFromXElement(XElement elem) {}
        protected override void LoadItemDetails(XElement elem){ }

        /// <summary>
        /// Splits the outline into four quarter ranges centred on 0.25, 0.5, 0.75 and 1, and maps
        /// the offset within a range, divided by 0.25, to a fraction along that edge. Positions in
        /// (0.5, 1] are first mirrored inside their quarter: 0.6 becomes 0.65 and lands on the
        /// bottom-left edge at fraction 0.1, while 0.8 becomes 0.95 and lands on the left-top edge
        /// at 0.3.
        /// </summary>
        public override Point GetPointOnBorder(double perimeterPosition)
        {
            if (perimeterPosition > 0.5d && perimeterPosition <= 0.75d)
                perimeterPosition = 0.75d - perimeterPosition + 0.5d;
            if (perimeterPosition > 0.75d && perimeterPosition <= 1d)
                perimeterPosition = 1 - perimeterPosition + 0.75d;

            if (perimeterPosition > 0.125d && perimeterPosition <= 0.375d)
            {
                Utils.Line topRight = new ElleRen.Utils.Line(Bounds.X + Bounds.Width / 2, Bounds.Y,
                                                  Bounds.Right, Bounds.Y + Bounds.Height / 2);

                // For example, 0.25 gives fraction 0.5 on the top-right edge.
                return Point.Round(topRight.GetPointOfLine((float) ((perimeterPosition - 0.125d) / 0.25d)));
            }

            if (perimeterPosition > 0.375d && perimeterPosition <= 0.625d)
            {
                Utils.Line rightBottom = new ElleRen.Utils.Line(Bounds.Right, Bounds.Y + Bounds.Height / 2,
                                                     Bounds.X + Bounds.Width / 2, Bounds.Bottom);

                return Point.Round(rightBottom.GetPointOfLine((float) ((perimeterPosition - 0.375d) / 0.25d)));
            }

            if (perimeterPosition > 0.625d && perimeterPosition <= 0.875d)
            {
                Utils.Line bottomLeft = new ElleRen.Utils.Line(Bounds.X + Bounds.Width / 2, Bounds.Bottom,
                                                    Bounds.X, Bounds.Y + Bounds.Height / 2);

                return Point.Round(bottomLeft.GetPointOfLine((float) ((perimeterPosition - 0.625d) / 0.25d)));
            }

            // Values at or below 0.125 are shifted up by one so they share the left-top range with
            // values above 0.875; 0 becomes 1 and gives fraction 0.5.
            if(perimeterPosition <= 0.125d)
                perimeterPosition++;

            {
                Utils.Line leftTop = new ElleRen.Utils.Line(Bounds.X, Bounds.Y + Bounds.Height / 2,
                                                 Bounds.X + Bounds.Width / 2, Bounds.Y);

                return Point.Round(leftTop.GetPointOfLine((float) ((perimeterPosition - 0.875d) / 0.25d)));
            }
        }
    }
}
