/*
 * Draws a UML extension relation as the relation line ending in a filled triangular arrowhead,
 * with no relation label. It reuses the base relation's selection, line and text drawing and adds
 * only the head shape. The head is built from the end segment the base returns, so it follows the
 * line's last direction. Loading extra XML details does nothing here.
 */
using GarreTix.Common.Geometry;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Xml.Linq;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.Projecting;
using ElleRen.ProjectXml;
using ElleRen.Core.Utils;
using ElleRen.Core.Geometry;

namespace ElleRen.Core.DiagramItems.UmlObjects
{
    /// <summary>
    /// Represents a concrete UML extension.
    /// </summary>
    [Serializable]
    public class ConcreteUmlExtension : ConcreteRelation
    {

        /// <summary>
        /// The default constructor. Creates a new <see cref="ConcreteUmlExtension"/> instance.
        /// </summary>
        protected ConcreteUmlExtension() : base()
        {
        }

        /// <summary>
        /// Wraps the given UmlExtension model item; everything else comes from the base relation.
        /// </summary>
        public ConcreteUmlExtension(UmlExtension item)
            : base(item)
        {
        }

        /// <summary>
        /// Order matters: selection and line go first so the arrowhead and texts are painted over
        /// them.
        /// </summary>
        protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
        {
            DrawSelection(drawer, param);
            DrawRelationLine(drawer, param);

            // Calculate the points for the arrow polygon and end line.
            Line endLine = GetEndLine();
            // Both base corners use the same distance, Style.CapSize * 20 cut to an int (CapSize
            // 0.75 gives 15), and mirrored angles of -18 and 18, so the triangle is symmetric
            // about the end line.
            PointF shapeP2 = DrawingUtils.MoveAndRotatePoint(endLine, (int)(Style.CapSize * 20.0f), -18);
            PointF shapeP3 = DrawingUtils.MoveAndRotatePoint(endLine, (int)(Style.CapSize * 20.0f), 18);
            PointF[] shapePoints = new PointF[]
            { 
                EndPoint,
                shapeP2,
                shapeP3,
            };
            // Fills with the border colour and then outlines it with the border pen, giving a
            // solid head of one colour.
            drawer.FillPolygon(new SolidBrush(Style.Border.BorderColor), shapePoints);
            drawer.DrawPolygon(Style.Border.BorderPen, shapePoints);

            // An empty string is passed, so no relation label is drawn.
            DrawRelationshipTexts(drawer, param, "");
        }

        /// <summary>
        /// Extensions carry no relation text.
        /// </summary>
        public override string GetRelationText()
        {
            return "";
        }

        /// <summary>
        /// There are no extension-specific details to read.
        /// </summary>
        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
        }
    }
}
