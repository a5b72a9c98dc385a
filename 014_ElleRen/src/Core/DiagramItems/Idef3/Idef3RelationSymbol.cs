/*
 * Defines a model element with no detail fields of its own: it builds its diagram shape from the
 * given bounds, and its detail save and load steps do nothing.
 */
using ElleRen.Core.Diagramming;
using ElleRen.Core.Projecting;
using ElleRen.ProjectXml;
using System;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.Idef3
{
    [Serializable]
    public class Idef3RelationSymbol : ModelElement<ConcreteIdef3RelationSymbol>
    {
        public override string TypeName => "idef3-relation-symbol";

        protected Idef3RelationSymbol() { }

        public Idef3RelationSymbol(Project project, string name) : base(project, name) { }
        public Idef3RelationSymbol(Project project, string name, string id) : base(project, name, id) { }

        public override ConcreteIdef3RelationSymbol CreateTypedDiagramElement(System.Drawing.RectangleF bounds)
            => new ConcreteIdef3RelationSymbol(this, bounds);

        /// <summary>
        /// Writes nothing, so a saved relation symbol has no detail child element, and loading sets
        /// no detail values.
        /// </summary>
        public override void SaveDetail(XmlTextWriter xw) { }
        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }
}
