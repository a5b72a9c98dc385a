/*
 * Draws a UML decision as a diamond inscribed in its bounds and maps perimeter positions onto that
 * diamond. Draw traces a closed path through the midpoints of the top, right, bottom and left
 * edges and outlines it with the selection and hover pens when those flags are set. It then draws
 * shadow, background and border from the style. GetPointOnBorder folds a position onto one of four
 * edges and passes a fraction along that edge to Line.GetPointOfLine. No XML details are kept.
 */
using System;
using System.Drawing;
using System.Xml;
using System.Xml.Linq;


using ElleRen.Core.Projecting;
using ElleRen.Core.ProjectXml;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Commands.Mementos;
using GarreTix.Common.Drawing;
using GarreTix.Common.Geometry;

namespace ElleRen.Core.DiagramItems.UmlObjects
{
    [Serializable]
    public class ConcreteUmlDecision : ConcreteEntity<UmlDecision>
    {
        protected ConcreteUmlDecision() { }

        public ConcreteUmlDecision(UmlDecision umlDecision)
            : base(umlDecision)
        {
        }

        public ConcreteUmlDecision(UmlDecision umlDecision, RectangleF bounds)
            : base(umlDecision, bounds)
        {
        }

        public override void Draw(DiagramDrawer drawer, DrawingParameters param)
        {
            // The four lines run clockwise: top midpoint to right midpoint, right to bottom,
            // bottom to left, then left back to top.
            System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath();
            path.StartFigure();
            path.AddLine(this.Bounds.X + this.Bounds.Width / 2, this.Bounds.Y, this.Bounds.Right, this.Bounds.Y + this.Bounds.Height / 2);
            path.AddLine(this.Bounds.Right, this.Bounds.Y + this.Bounds.Height / 2, this.Bounds.X + this.Bounds.Width / 2, this.Bounds.Bottom);
            path.AddLine(this.Bounds.X + this.Bounds.Width / 2, this.Bounds.Bottom, this.Bounds.X, this.Bounds.Y + this.Bounds.Height / 2);
            path.AddLine(this.Bounds.X, this.Bounds.Y + this.Bounds.Height / 2, this.Bounds.X + this.Bounds.Width / 2, this.Bounds.Y);
            path.CloseFigure();

            if (param.IsSelected)
            {
                drawer.DrawPath(drawer.SelectionPen, path);
            }

            if (param.IsHover)
            {
                drawer.DrawPath(drawer.HoverPen, path);
            }

            drawer.DrawPathShadow(Style, path, bounds);
            drawer.DrawPathBackground(Style, path, bounds);
            drawer.DrawPathBorder(Style, path, bounds);
        }

        public override void SaveDetails(SimXmlWriter xw)
        {
        }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
        }

        public override void LoadItemDetails(SimXmlReader reader, XElement elem)
        {
        }

        /// <summary>
        /// Positions above 0.5 are first mirrored: (0.5,0.75] becomes 1.25 - p and (0.75,1.0]
        /// becomes 1.75 - p, so 0.6 becomes 0.65. The result then selects an edge by quarter-wide
        /// bands centred on 0.25, 0.5 and 0.75, with fraction (p - band start) / 0.25; 0.65 lands
        /// on the bottom-to-left edge at fraction 0.1.
        /// </summary>
        public override Point GetPointOnBorder(double perimeterPosition)
        {
            if (perimeterPosition > 0.50 && perimeterPosition <= 0.75)
            {
                perimeterPosition = 0.75 - perimeterPosition + 0.50;
            }
            if (perimeterPosition > 0.75 && perimeterPosition <= 1.00)
            {
                perimeterPosition = 1.00 - perimeterPosition + 0.75;
            }
            if (perimeterPosition > 0.125 && perimeterPosition <= 0.375)
            {
                Line line = new Line(this.Bounds.X + this.Bounds.Width / 2, this.Bounds.Y, this.Bounds.Right, this.Bounds.Y + this.Bounds.Height / 2);
                return Point.Round(line.GetPointOfLine((float)((perimeterPosition - 0.125) / 0.25)));
            }
            if (perimeterPosition > 0.375 && perimeterPosition <= 0.625)
            {
                Line line = new Line(this.Bounds.Right, this.Bounds.Y + this.Bounds.Height / 2, this.Bounds.X + this.Bounds.Width / 2, this.Bounds.Bottom);
                return Point.Round(line.GetPointOfLine((float)((perimeterPosition - 0.375) / 0.25)));
            }
            if (perimeterPosition > 0.625 && perimeterPosition <= 0.875)
            {
                Line line = new Line(this.Bounds.X + this.Bounds.Width / 2, this.Bounds.Bottom, this.Bounds.X, this.Bounds.Y + this.Bounds.Height / 2);
                return Point.Round(line.GetPointOfLine((float)((perimeterPosition - 0.625) / 0.25)));
            }
            // The left-to-top band spans 0.875 to 1.125 across the wrap. Positions up to 0.125 are
            // shifted up by 1, so 0 maps to fraction 0.5 and 0.125 to fraction 1, while positions
            // between 0.875 and 1 give fractions below 0.5.
            if (perimeterPosition <= 0.125)
            {
                perimeterPosition += 1.00f;
            }
            Line line1 = new Line(this.Bounds.X, this.Bounds.Y + this.Bounds.Height / 2, this.Bounds.X + this.Bounds.Width / 2, this.Bounds.Y);
            return Point.Round(line1.GetPointOfLine((float)((perimeterPosition - 0.875) / 0.25)));
        }

    }
}
