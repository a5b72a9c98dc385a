using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;
using ElleRen.DiagramItems.Concrete;
using ElleRen.Projecting;
using ElleRen.Utils;
using ElleRen.Visualisation;

namespace ElleRen.DiagramItems.UmlObjects
{
    /// <summary>
    /// Represents concrete view of the <see cref="UmlNaryAssociation"/> class.
    /// </summary>
    [Serializable]
    class ConcreteUmlNaryAssociation : ConcreteEntity
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ConcreteUmlNaryAssociation"/> class.
        /// </summary>
        protected ConcreteUmlNaryAssociation() { }

        /// <summary>
        /// Initializes a new instance of the <see cref="ConcreteUmlNaryAssociation"/> class with specified parameters.
        /// </summary>
        /// <param name="item">The item.</param>
        public ConcreteUmlNaryAssociation(UmlNaryAssociation item)
            : base(item)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ConcreteUmlNaryAssociation"/> class with specified parameters.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <param name="bounds">The bounds.</param>
        public ConcreteUmlNaryAssociation(UmlNaryAssociation item, RectangleF bounds)
            : base(item, bounds)
        {
        }

        /// <summary>
        /// Draws this item using specified drawer and parameters.
        /// </summary>
        /// <param name="drawer">A drawer to the diagram.</param>
        /// <param name="param">The parameters.</param>
        public override void Draw(DiagramDrawer drawer, DrawingParameters param)
        {
            // A diamond through the midpoints of the four sides, clockwise from the top. For
            // bounds (0, 0, 40, 20) its corners are (20, 0), (40, 10), (20, 20) and (0, 10).
            GraphicsPath borderPath = new GraphicsPath();

            borderPath.StartFigure();
            borderPath.AddLine(Bounds.X + Bounds.Width / 2, Bounds.Y, Bounds.Right, Bounds.Y + Bounds.Height / 2);
            borderPath.AddLine(Bounds.Right, Bounds.Y + Bounds.Height / 2, Bounds.X + Bounds.Width / 2, Bounds.Bottom);
            borderPath.AddLine(Bounds.X + Bounds.Width / 2, Bounds.Bottom, Bounds.X, Bounds.Y + Bounds.Height / 2);
            borderPath.AddLine(Bounds.X, Bounds.Y + Bounds.Height / 2, Bounds.X + Bounds.Width / 2, Bounds.Y);
            borderPath.CloseFigure();

            // Selection and hover outlines are drawn before the shadow, fill and border, so those
            // later calls paint over them.
            if (param.IsSelected)
            {
                drawer.DrawPath(drawer.SelectionPen, borderPath);
            }

            if (param.IsHover)
            {
                drawer.DrawPath(drawer.HoverPen, borderPath);
            }

            drawer.DrawPathShadow(this, Style, borderPath, bounds);

            drawer.DrawPathBackground(Style, borderPath, bounds);
            drawer.DrawPathBorder(Style, borderPath, bounds);
        }

        /// <summary>
        /// Saves detail properties of this item to the specified XML writer.
        /// </summary>
        /// <param name="xw">The XML writer.</param>
        protected override void SaveDetails(XmlTextWriter xw)
        {
            
        }

        /// <summary>
        /// Sets detail properties of this item from the specified XML element.
        /// </summary>
        /// <param name="elem">The element.</param>
        protected override void SetDetailsFromXElement(XElement elem)
        {
            
        }

        /// <summary>
        /// Called when this item is being loaded from some input stream.
        /// </summary>
        /// <param name="elem">Element that contains this item.</param>
        protected override void LoadItemDetails(XElement elem)
        {   
        }

        /// <summary>
        /// Gets the point that is located on the item border.
        /// </summary>
        /// <param name="perimeterPosition">A value between 0 and 1 that specifies how far along on the item perimeter the point is located.</param>
        /// <returns>Point on the item border.</returns>
        public override Point GetPointOnBorder(double perimeterPosition)
        {
            // Positions are expected in 0..1. These two steps reverse each quarter of the second
            // half: 0.6 becomes 0.65 and 0.8 becomes 0.95, while 0.75 maps to 0.5 and 1.0 to 0.75.
            if (perimeterPosition > 0.50 && perimeterPosition <= 0.75)
                perimeterPosition = 0.75 - perimeterPosition + 0.50;
            if (perimeterPosition > 0.75 && perimeterPosition <= 1.00)
                perimeterPosition = 1.00 - perimeterPosition + 0.75;

            // Each edge covers a band 0.25 wide. GetPointOfLine receives the offset into the band
            // divided by 0.25, so 0.25 gives 0.5 on the top-to-right edge.
            if (perimeterPosition > 0.125 && perimeterPosition <= 0.375)
            {
                Line top1Line = new Line(Bounds.X + Bounds.Width / 2, Bounds.Y, Bounds.Right, Bounds.Y + Bounds.Height / 2);
                return Point.Round(top1Line.GetPointOfLine((float)((perimeterPosition - 0.125) / 0.25)));
            }
            else if (perimeterPosition > 0.375 && perimeterPosition <= 0.625)
            {
                Line top2Line = new Line(Bounds.Right, Bounds.Y + Bounds.Height / 2, Bounds.X + Bounds.Width / 2, Bounds.Bottom);
                return Point.Round(top2Line.GetPointOfLine((float)((perimeterPosition - 0.375) / 0.25)));

            }
            else if (perimeterPosition > 0.625 && perimeterPosition <= 0.875)
            {
                Line bottomLine = new Line(Bounds.X + Bounds.Width / 2, Bounds.Bottom, Bounds.X, Bounds.Y + Bounds.Height / 2);
                return Point.Round(bottomLine.GetPointOfLine((float)((perimeterPosition - 0.625) / 0.25)));
            }
            else
            {
                // The left-to-top edge covers (0.875, 1.125]. Values at or below 0.125 are shifted
                // up by 1 to land there, so 0.0 gives 0.5 and 0.125 gives 1.0.
                if (perimeterPosition <= 0.125)
                    perimeterPosition = perimeterPosition + 1.0;
                Line linkLine = new Line(Bounds.X, Bounds.Y + Bounds.Height / 2, Bounds.X + Bounds.Width / 2, Bounds.Y);
                return Point.Round(linkLine.GetPointOfLine((float)((perimeterPosition - 0.875) / 0.25)));
            }
        }
    }
}
