/*
 * Model side of a package-merge relation between packages. It gives the kind name "package-merge"
 * used in the project file and builds a ConcreteUmlPackageMerge as its diagram element. It has no
 * fields of its own, so everything it holds comes from AbstractRelation.
 */
using System;
using System.Drawing;
using System.Xml;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.DiagramItems.Uml
{
    /// <summary>
    /// Package merge: a relation from one package to the package whose elements it merges.
    /// </summary>
    [Serializable]
    public class UmlPackageMerge : AbstractRelation<ConcreteUmlPackageMerge>
    {
        protected UmlPackageMerge()
        {
        }

        public UmlPackageMerge(Project project, string name) : base(project, name)
        {
        }

        public UmlPackageMerge(Project project, string name, string id) : base(project, name, id)
        {
        }

        public override string TypeName
        {
            get { return "package-merge"; }
        }

        public override ConcreteUmlPackageMerge CreateTypedDiagramElement(RectangleF bounds)
        {
            // The bounds argument is not used; the diagram element is built from this relation
            // alone.
            return new ConcreteUmlPackageMerge(this);
        }

        /// <summary>
        /// No details of its own are written.
        /// </summary>
        public override void SaveDetail(XmlTextWriter xw)
        {
        }
    }
}
