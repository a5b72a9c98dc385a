/*
 * Defines the element import relation, which a ConcreteUmlElementImport shows on diagrams. It
 * writes no detail of its own and has no load override, so it reads as AbstractRelation does.
 */
using System;
using System.Drawing;
using System.Xml;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.DiagramItems.Uml
{
    /// <summary>
    /// An element import: a package imports one element of another namespace.
    /// </summary>
    [Serializable]
    public class UmlElementImport : AbstractRelation<ConcreteUmlElementImport>
    {
        protected UmlElementImport()
        {
        }

        public UmlElementImport(Project project, string name) : base(project, name)
        {
        }

        public UmlElementImport(Project project, string name, string id) : base(project, name, id)
        {
        }

        public override string TypeName
        {
            get { return "element-import"; }
        }

        public override ConcreteUmlElementImport CreateTypedDiagramElement(RectangleF bounds)
        {
            // The shape receives only the element; the bounds argument goes unused.
            return new ConcreteUmlElementImport(this);
        }

        public override void SaveDetail(XmlTextWriter xw)
        {
        }
    }
}
