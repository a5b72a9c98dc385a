/*
 * Represents a wire as a diagram relation rather than a boxed element. It draws a selection
 * highlight, the connecting line, and relation texts with an empty label, and it reports itself as
 * undirected. Circuit symbols in this namespace look for ConcreteWire entries in their
 * Relationships to decide which lead stubs to draw.
 */
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.ProjectXml;
using ElleRen.Core.Projecting;
using ElleRen.ProjectXml;
using System;
using System.Drawing;
using System.Linq;
using System.Xml.Linq;
using RelationshipCaps = ElleRen.Core.DiagramRendering.RelationshipCaps;
namespace ElleRen.Core.DiagramItems.Circuit
{
    [Serializable]
    public class ConcreteWire : ConcreteRelation, ICircuitDiagramItem
    {
        protected ConcreteWire()
        {
        }

        public ConcreteWire(Wire item)
            : base(item)
        {
        }

        protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
        {
            var style = param.GetStyle(this.Style);

            // The selection is drawn before the line so the line sits on top of it.
            DrawSelection(drawer, param);
            DrawRelationLine(drawer, param);
            DrawRelationshipTexts(drawer, param, "", true);
        }

        /// <summary>
        /// A wire carries no relation text of its own.
        /// </summary>
        public override string GetRelationText()
        {
            return "";
        }

        public override void SetDetailsFromXElement(SimXmlReader reader, System.Xml.Linq.XElement elem)
        {
        }

        /// <summary>
        /// Only the name area is a navigable field; any other point yields null.
        /// </summary>
        protected override DiagramNavigableField GetFieldAtNormalized(Point location)
        {
            if (this.NameBounds.Contains(location))
                return this.GetNameField();
            else
                return null;
        }

        public override bool IsDirected()
        {
            // A wire is not directional.
            return false;
        }
    }

}
