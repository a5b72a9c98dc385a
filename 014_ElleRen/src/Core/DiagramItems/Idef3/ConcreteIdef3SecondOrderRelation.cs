using System;
using System.Xml.Linq;
using ElleRen.Core.DiagramRendering;
using GarreTix.Common.Geometry;
using ElleRen.ProjectXml;

namespace ElleRen.Core.DiagramItems.Idef3
{
    /// <summary>
    /// Bir Idef3 SecondOrderRelation elementini ifade eden sınıftır.
    /// </summary>
    [Serializable]
    public class ConcreteIdef3SecondOrderRelation : Concrete.ConcreteRelation<Idef3SecondOrderRelation>
    {
        /// <summary>
        /// Yapıcı metottur.
        /// </summary>
        protected ConcreteIdef3SecondOrderRelation()
        {
        }

        /// <summary>
        /// Yapıcı metottur.
        /// </summary>
        /// <param name="modelElement">Model elementidir.</param>
        public ConcreteIdef3SecondOrderRelation(Idef3SecondOrderRelation modelElement)
            : base(modelElement)
        {
        }

        /// <summary>
        /// Elemanı diyagram üzerine çizer.
        /// </summary>
        /// <param name="drawer">Çizim yapıyor.</param>
        /// <param name="param">Çizim parametreleri.</param>
        protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
        {
            // The style is fetched once here and passed to the triangle cap drawn at the start of
            // the line.
            var style = param.GetStyle(Style);

            // Selection
            DrawSelection(drawer, param);

            // Draw relation line
            DrawRelationLine(drawer, param);

            // Inverted Triangle at initiator
            var startLine = GetStartLine();
            // The filled inverted triangle is drawn on the start segment, which marks the
            // initiating end. The line itself is drawn first so that the cap covers its end.
            // Inverted: the base lies on the start point and the tip the triangle's depth (arms of
            // 20 at 18 degrees, as RelationshipCaps draws them) along the line.
            var tip = startLine.GetPointOfLineAbs((float)(20 * style.CapSize * Math.Cos(Math.PI / 10)));
            RelationshipCaps.DrawFilledTriangle(drawer, param, style, new Line(tip, startLine.StartPoint));

            // Draw the name of the relation
            DrawName(drawer, param, null);
        }

        /// <summary>
        /// Loads the Item details from element and reader.
        /// </summary>
        /// <param name="reader">SimXmlReader</param>
        /// <param name="elem">XElement</param>
        public override void LoadItemDetails(SimXmlReader reader, XElement elem)
        {
        }

        /// <summary>
        /// Returns an empty string, so this relation shows no text.
        /// </summary>
        public override string GetRelationText()
        {
            // No text on the link
            return "";
        }
    }
}
