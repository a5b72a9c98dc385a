/*
 * Model-side work package element that reports itself as a container with stereotypes.
 * CreateTypedDiagramElement makes its ConcreteArchWorkPackage shape at the given bounds, and the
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
    /// Archimate work package element
    /// </summary>
    [Serializable]
    public class ArchWorkPackage : ModelElement<ConcreteArchWorkPackage>, IArchEntity
    {
        public override string TypeName => "arch-work-package";
        public override bool IsContainer => true;
        public override bool HasStereotypes => true;

        protected ArchWorkPackage()
        {
        }

        public ArchWorkPackage(Project project, string name)
            : base(project, name)
        {
        }

        public ArchWorkPackage(Project project, string name, string id)
            : base(project, name, id)
        {
        }

        public override ConcreteArchWorkPackage CreateTypedDiagramElement(RectangleF bounds)
        {
            // The shape is given this element, so it refers back to the element that created it.
            return new ConcreteArchWorkPackage(this, bounds);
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
