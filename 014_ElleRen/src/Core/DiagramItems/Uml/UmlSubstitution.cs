/*
 * Model side of a substitution, which is a kind of UmlDependency. It gives the kind name
 * "substitution" used in the project file and builds a ConcreteUmlSubstitution as its diagram
 * element. It adds no fields, so everything it holds comes from UmlDependency.
 */
using System;
using System.Drawing;
using System.Xml;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.DiagramItems.Uml
{
    /// <summary>
    /// A substitution: the client can stand wherever the supplier is expected.
    /// </summary>
    [Serializable]
    public class UmlSubstitution : UmlDependency<ConcreteUmlSubstitution>
    {
        protected UmlSubstitution()
        {
        }

        public UmlSubstitution(Project project, string name) : base(project, name)
        {
        }

        public UmlSubstitution(Project project, string name, string id) : base(project, name, id)
        {
        }

        public override string TypeName
        {
            get { return "substitution"; }
        }

        public override ConcreteUmlSubstitution CreateTypedDiagramElement(RectangleF bounds)
        {
            // The bounds argument is not used; the diagram element is built from this dependency
            // alone.
            return new ConcreteUmlSubstitution(this);
        }

        /// <summary>
        /// Nothing beyond what UmlDependency holds is written here.
        /// </summary>
        public override void SaveDetail(XmlTextWriter xw)
        {
        }
    }
}
