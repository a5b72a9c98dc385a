/*
 * Model element for an ArchiMate driver, marked with IArchEntity, that stores no fields of its own
 * and creates a ConcreteArchDriver as its diagram shape.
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
    /// Archimate driver element
    /// </summary>
    [Serializable]
    public class ArchDriver : ModelElement<ConcreteArchDriver>, IArchEntity
    {
        public override string TypeName => "arch-driver";
        /// <summary>
        /// Through ConcreteArchElement.IsContainer this lets a driver's box hold nested elements.
        /// </summary>
        public override bool IsContainer => true;
        public override bool HasStereotypes => true;

        protected ArchDriver()
        {
        }

        /// <summary>
        /// Passes project and name straight to the base constructor; the three-argument form below
        /// also passes an id.
        /// </summary>
        public ArchDriver(Project project, string name)
            : base(project, name)
        {
        }

        public ArchDriver(Project project, string name, string id)
            : base(project, name, id)
        {
        }

        /// <summary>
        /// Each call returns a new shape for this driver at the given bounds.
        /// </summary>
        public override ConcreteArchDriver CreateTypedDiagramElement(RectangleF bounds)
        {
            return new ConcreteArchDriver(this, bounds);
        }

        /// <summary>
        /// Nothing is added to the saved XML, so the loader below stays empty too.
        /// </summary>
        public override void SaveDetail(XmlTextWriter xw)
        {
        }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
        }
    }
}
