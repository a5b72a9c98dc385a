/*
 * Defines the component realization relation, a dependency whose diagram shape is a
 * ConcreteUmlComponentRealization. It adds no saved detail and has no load override, so loading is
 * inherited.
 */
using System;
using System.Drawing;
using System.Xml;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.DiagramItems.Uml
{
    /// <summary>
    /// A component realization: a classifier carries out a part of a component.
    /// </summary>
    [Serializable]
    public class UmlComponentRealization : UmlDependency<ConcreteUmlComponentRealization>
    {
        protected UmlComponentRealization()
        {
        }

        public UmlComponentRealization(Project project, string name) : base(project, name)
        {
        }

        public UmlComponentRealization(Project project, string name, string id) : base(project, name, id)
        {
        }

        public override string TypeName
        {
            get { return "component-realization"; }
        }

        public override ConcreteUmlComponentRealization CreateTypedDiagramElement(RectangleF bounds)
        {
            // The bounds argument is not used, because the relation shape's constructor takes only
            // the element.
            return new ConcreteUmlComponentRealization(this);
        }

        public override void SaveDetail(XmlTextWriter xw)
        {
        }
    }
}
