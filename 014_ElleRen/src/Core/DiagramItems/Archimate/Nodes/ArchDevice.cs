/*
 * Model element for an ArchiMate device, tagged with the IArchEntity marker; it adds no data of
 * its own and hands its drawing to ConcreteArchDevice.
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
    /// Archimate device element
    /// </summary>
    [Serializable]
    public class ArchDevice : ModelElement<ConcreteArchDevice>, IArchEntity
    {
        public override string TypeName => "arch-device";
        /// <summary>
        /// ConcreteArchElement's IsContainer follows this value, so other elements may nest inside
        /// a device's shape.
        /// </summary>
        public override bool IsContainer => true;
        public override bool HasStereotypes => true;

        protected ArchDevice()
        {
        }

        public ArchDevice(Project project, string name)
            : base(project, name)
        {
        }

        public ArchDevice(Project project, string name, string id)
            : base(project, name, id)
        {
        }

        /// <summary>
        /// Returns a fresh shape on every call, linked back to this device and placed at the given
        /// bounds.
        /// </summary>
        public override ConcreteArchDevice CreateTypedDiagramElement(RectangleF bounds)
        {
            return new ConcreteArchDevice(this, bounds);
        }

        /// <summary>
        /// Saves nothing extra, matching the empty loader below.
        /// </summary>
        public override void SaveDetail(XmlTextWriter xw)
        {
        }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
        }
    }
}
