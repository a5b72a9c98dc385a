using System;
using System.Drawing;
using ElleRen.Core.Projecting;
using ElleRen.Core.Geometry;
using ElleRen.Core.Utils;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using System.Xml.Linq;
using ElleRen.ProjectXml;

namespace ElleRen.Core.DiagramItems.UmlObjects
{
    /// <summary>
    /// Represents UML realization drawn in a diagram.
    /// </summary>
    [Serializable]
    public class ConcreteUmlRealization : ConcreteRelation
    {
        #region Constructors

        /// <summary>
        /// Creates an empty instance of the concrete realization for deserialization.
        /// </summary>
        protected ConcreteUmlRealization()
        { }

        /// <summary>
        /// Initializes a new instance of the concrete realization class for the specified concept.
        /// </summary>
        /// <param name="item">The underlying realization concept.</param>
        public ConcreteUmlRealization(UmlRealization item)
            : base(item)
        {
        }

        #endregion

        #region ConcreteDiagramElement implementation

        /// <summary>
        /// Draws the main part of the entity.
        /// </summary>
        /// <param name="drawer">The drawing interface of the diagram.</param>
        /// <param name="param">
        /// The additional drawing parameters including the state of the entity.
        /// </param>
        protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
        {
            DrawSelection(drawer, param);

            // Uses a dashed line of 5 on, 4 off with the border colour and width; the using block
            // releases the pen after drawing.
            using (System.Drawing.Pen pen = new System.Drawing.Pen(
                Style.Border.BorderColor, Style.Border.BorderWidth))
            {
                pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Custom;
                pen.DashPattern = new float[] { 5, 4 };

                DrawRelationLine(drawer, param, pen);
            }

            Line line = GetEndLine();
            // The triangle points lie 20 times CapSize back along the end segment, turned by plus
            // and minus 18.
            PointF pointA = DrawingUtils.MoveAndRotatePoint(line, (int)(20 * Style.CapSize), -18);
            PointF pointB = DrawingUtils.MoveAndRotatePoint(line, (int)(20 * Style.CapSize), 18);

            PointF[] pts = new PointF[] { EndPoint, pointA, pointB };

            // The white fill hides the dashed line under the hollow triangle before its outline is
            // drawn.
            drawer.FillPolygon(System.Drawing.Brushes.White, pts);
            drawer.DrawPolygon(Style.Border.BorderPen, pts);

            DrawRelationshipTexts(drawer, param, "");
        }

        public override string GetRelationText()
        {
            return "";
        }

        /// <summary>
        /// Sets the item details from the XML element.
        /// </summary>
        /// <param name="reader">The XML content reader.</param>
        /// <param name="elem">The XML element to read the data from.</param>
        protected override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
            // no extra data
        }

        #endregion
    }

}
