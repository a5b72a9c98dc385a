/*
 * Models an association-class link as a relation element with no fields of its own. It writes no
 * detail XML, reads through the inherited SetDetailsFromXElement, and draws as a
 * ConcreteUmlAssociationClassLink.
 */
using System;
using System.Drawing;
using System.Xml;
using ElleRen.Core.Projecting;
using ElleRen.ProjectXml;

namespace ElleRen.Core.DiagramItems.UmlObjects
{
    [Serializable]
    public class UmlAssociationClassLink : AbstractRelation<ConcreteUmlAssociationClassLink>
    {
        public override string TypeName
        {
            get { return "association-class-link"; }
        }

        protected UmlAssociationClassLink()
        {
        }

        public UmlAssociationClassLink(Project project, string name)
            : base(project, name)
        {
        }

        public UmlAssociationClassLink(Project project, string name, string id)
            : base(project, name, id)
        {
        }

        public override ConcreteUmlAssociationClassLink CreateTypedDiagramElement(RectangleF bounds)
        {
            // The bounds argument is not used, the same as in UmlAssociation.
            return new ConcreteUmlAssociationClassLink(this);
        }

        public override void SaveDetail(XmlTextWriter xw)
        {
        }
    }
}
