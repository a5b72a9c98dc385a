/*
 * Model side of a usage dependency: it gives its type name "usage" and builds its connector shape.
 * Everything else comes from the dependency base.
 */
using System;
using System.Drawing;
using System.Xml;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.DiagramItems.Uml
{
    /// <summary>
    /// A usage: the client needs the supplier to work.
    /// </summary>
    [Serializable]
    public class UmlUsage : UmlDependency<ConcreteUmlUsage>
    {
        protected UmlUsage()
        {
        }

        public UmlUsage(Project project, string name) : base(project, name)
        {
        }

        public UmlUsage(Project project, string name, string id) : base(project, name, id)
        {
        }

        public override string TypeName
        {
            get { return "usage"; }
        }

        /// <summary>
        /// The bounds are not passed on; the shape is built from this usage alone.
        /// </summary>
        public override ConcreteUmlUsage CreateTypedDiagramElement(RectangleF bounds)
        {
            return new ConcreteUmlUsage(this);
        }

        /// <summary>
        /// Writes no detail of its own, so the saved element holds only what is written outside
        /// this method.
        /// </summary>
        public override void SaveDetail(XmlTextWriter xw)
        {
        }
    }
}
