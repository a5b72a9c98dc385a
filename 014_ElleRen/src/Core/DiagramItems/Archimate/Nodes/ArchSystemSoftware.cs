/*
 * Model-side system software element that reports itself as a container with stereotypes.
 * CreateTypedDiagramElement makes its ConcreteArchSystemSoftware shape at the given bounds, and
 * the two public constructors differ only in whether an id is passed to ModelElement.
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
    /// Archimate system software element
    /// </summary>
    [Serializable]
    public class ArchSystemSoftware : ModelElement<ConcreteArchSystemSoftware>, IArchEntity
    {
        /// <summary>
        /// The hyphenated key keeps the two-word name in one token, in the same lower-case form as
        /// the other Arch type names.
        /// </summary>
        public override string TypeName => "arch-system-software";
        public override bool IsContainer => true;
        public override bool HasStereotypes => true;

        protected ArchSystemSoftware()
        {
        }

        public ArchSystemSoftware(Project project, string name)
            : base(project, name)
        {
        }

        public ArchSystemSoftware(Project project, string name, string id)
            : base(project, name, id)
        {
        }

        public override ConcreteArchSystemSoftware CreateTypedDiagramElement(RectangleF bounds)
        {
            // The shape is given this element, so it refers back to the element that created it.
            return new ConcreteArchSystemSoftware(this, bounds);
        }

        public override void SaveDetail(XmlTextWriter xw)
        {
        }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
        }
    }
}
