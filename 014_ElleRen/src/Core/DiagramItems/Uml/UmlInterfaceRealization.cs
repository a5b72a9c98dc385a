/*
 * Models an interface realization as a dependency whose diagram elements are
 * ConcreteUmlInterfaceRealization instances, with a fixed type name and no detail output of its
 * own.
 */
using System;
using System.Drawing;
using System.Xml;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.DiagramItems.Uml
{
    /// <summary>
    /// An interface realization: a classifier carries out the contract of an interface.
    /// </summary>
    [Serializable]
    public class UmlInterfaceRealization : UmlDependency<ConcreteUmlInterfaceRealization>
    {
        protected UmlInterfaceRealization()
        {
        }

        public UmlInterfaceRealization(Project project, string name) : base(project, name)
        {
        }

        public UmlInterfaceRealization(Project project, string name, string id) : base(project, name, id)
        {
        }

        public override string TypeName
        {
            get { return "interface-realization"; }
        }

        /// <summary>
        /// The bounds are ignored; each call returns a new diagram element tied to this
        /// realization.
        /// </summary>
        public override ConcreteUmlInterfaceRealization CreateTypedDiagramElement(RectangleF bounds)
        {
            return new ConcreteUmlInterfaceRealization(this);
        }

        /// <summary>
        /// Writes nothing and does not call the base, so this method adds no detail output.
        /// </summary>
        public override void SaveDetail(XmlTextWriter xw)
        {
        }
    }
}
