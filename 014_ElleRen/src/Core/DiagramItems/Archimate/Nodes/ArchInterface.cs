/*
 * Model element for an ArchiMate interface, tagged with IArchEntity; it adds no fields, accepts
 * stereotypes and nesting, and is drawn as a ConcreteArchInterface.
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
    /// Archimate interface element
    /// </summary>
    [Serializable]
    public class ArchInterface : ModelElement<ConcreteArchInterface>, IArchEntity
    {
        public override string TypeName => "arch-interface";
        /// <summary>
        /// The shape's IsContainer comes from here through ConcreteArchElement, so other elements
        /// can sit inside an interface's box.
        /// </summary>
        public override bool IsContainer => true;
        public override bool HasStereotypes => true;

        protected ArchInterface()
        {
        }

        public ArchInterface(Project project, string name)
            : base(project, name)
        {
        }

        public ArchInterface(Project project, string name, string id)
            : base(project, name, id)
        {
        }

        /// <summary>
        /// Builds a new shape tied to this interface at the given bounds.
        /// </summary>
        public override ConcreteArchInterface CreateTypedDiagramElement(RectangleF bounds)
        {
            return new ConcreteArchInterface(this, bounds);
        }

        /// <summary>
        /// Adds nothing to the saved XML, and the loader below reads nothing.
        /// </summary>
        public override void SaveDetail(XmlTextWriter xw)
        {
        }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
        }
    }
}
