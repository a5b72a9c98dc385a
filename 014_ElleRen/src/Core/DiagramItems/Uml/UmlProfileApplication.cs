/*
 * Model side of a profile application, the relation from a package to an applied profile. It gives
 * the kind name "profile-application" used in the project file and builds a
 * ConcreteUmlProfileApplication as its diagram element. It has no fields of its own, so everything
 * it holds comes from AbstractRelation.
 */
using System;
using System.Drawing;
using System.Xml;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.DiagramItems.Uml
{
    /// <summary>
    /// A profile application: a package applies the stereotypes of a profile.
    /// </summary>
    [Serializable]
    public class UmlProfileApplication : AbstractRelation<ConcreteUmlProfileApplication>
    {
        protected UmlProfileApplication()
        {
        }

        public UmlProfileApplication(Project project, string name) : base(project, name)
        {
        }

        public UmlProfileApplication(Project project, string name, string id) : base(project, name, id)
        {
        }

        public override string TypeName
        {
            get { return "profile-application"; }
        }

        public override ConcreteUmlProfileApplication CreateTypedDiagramElement(RectangleF bounds)
        {
            // The bounds argument is not used; the diagram element is built from this relation
            // alone.
            return new ConcreteUmlProfileApplication(this);
        }

        /// <summary>
        /// No details of its own are written.
        /// </summary>
        public override void SaveDetail(XmlTextWriter xw)
        {
        }
    }
}
