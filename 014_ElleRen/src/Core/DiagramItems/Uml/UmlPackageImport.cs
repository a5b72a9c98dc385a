/*
 * Model side of a package-import relation between packages. It gives the kind name
 * "package-import" used in the project file and builds a ConcreteUmlPackageImport as its diagram
 * element. It has no fields of its own, so everything it holds comes from AbstractRelation.
 */
using System;
using System.Drawing;
using System.Xml;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.DiagramItems.Uml
{
    /// <summary>
    /// Package import: a relation from one package to the package whose elements it imports.
    /// </summary>
    [Serializable]
    public class UmlPackageImport : AbstractRelation<ConcreteUmlPackageImport>
    {
        protected UmlPackageImport()
        {
        }

        public UmlPackageImport(Project project, string name) : base(project, name)
        {
        }

        public UmlPackageImport(Project project, string name, string id) : base(project, name, id)
        {
        }

        public override string TypeName
        {
            get { return "package-import"; }
        }

        public override ConcreteUmlPackageImport CreateTypedDiagramElement(RectangleF bounds)
        {
            // The bounds argument is not used; the diagram element is built from this relation
            // alone.
            return new ConcreteUmlPackageImport(this);
        }

        /// <summary>
        /// No details of its own are written.
        /// </summary>
        public override void SaveDetail(XmlTextWriter xw)
        {
        }
    }
}
