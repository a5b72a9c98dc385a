/*
 * Model side of a realization, which is a kind of UmlDependency. It gives the kind name
 * "realization" used in the project file and builds a ConcreteUmlRealization as its diagram
 * element. It adds no fields, so everything it holds comes from UmlDependency.
 */
using System;
using System.Drawing;
using System.Xml;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.DiagramItems.Uml
{
    /// <summary>
    /// A realization: the client carries out what the supplier specifies.
    /// </summary>
    [Serializable]
    public class UmlRealization : UmlDependency<ConcreteUmlRealization>
    {
        protected UmlRealization()
        {
        }

        public UmlRealization(Project project, string name) : base(project, name)
        {
        }

        public UmlRealization(Project project, string name, string id) : base(project, name, id)
        {
        }

        public override string TypeName
        {
            get { return "realization"; }
        }

        public override ConcreteUmlRealization CreateTypedDiagramElement(RectangleF bounds)
        {
            // The bounds argument is not used; the diagram element is built from this dependency
            // alone.
            return new ConcreteUmlRealization(this);
        }

        /// <summary>
        /// Nothing beyond what UmlDependency holds is written here.
        /// </summary>
        public override void SaveDetail(XmlTextWriter xw)
        {
        }
    }
}
