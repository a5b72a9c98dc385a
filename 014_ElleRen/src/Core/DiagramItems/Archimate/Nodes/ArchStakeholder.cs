/*
 * Model-side stakeholder element that reports itself as a container with stereotypes.
 * CreateTypedDiagramElement makes its ConcreteArchStakeholder shape at the given bounds, and the
 * two public constructors differ only in whether an id is passed to ModelElement.
 */
using System;
using System.Drawing;
using System.Xml.Linq;
using System.Xml;
using ElleRen.Core.Projecting;
using ElleRen.ProjectXml;

namespace ElleRen.Core.DiagramItems.Archimate.Nodes
{
    /// <summary>
    /// Archimate stakeholder element
    /// </summary>
    [Serializable]
    public class ArchStakeholder : ModelElement<ConcreteArchStakeholder>, IArchEntity
    {
        public override string TypeName => "arch-stakeholder";
        public override bool IsContainer => true;
        public override bool HasStereotypes => true;

        protected ArchStakeholder()
        {
        }

        public ArchStakeholder(Project project, string name)
            : base(project, name)
        {
        }

        public ArchStakeholder(Project project, string name, string id)
            : base(project, name, id)
        {
        }

        public override ConcreteArchStakeholder CreateTypedDiagramElement(RectangleF bounds)
        {
            // The shape is given this element, so it refers back to the element that created it.
            return new ConcreteArchStakeholder(this, bounds);
        }

        /// <summary>
        /// The class declares no fields of its own, so there is no extra detail to write here or to
        /// read back.
        /// </summary>
        public override void SaveDetail(XmlTextWriter xw)
        {
        }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
        }
    }
}
