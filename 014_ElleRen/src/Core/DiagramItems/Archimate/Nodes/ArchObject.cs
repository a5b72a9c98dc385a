/*
 * Model element for an ArchiMate object, tagged with IArchEntity; it holds only base data, allows
 * stereotypes and nesting, and is drawn as a ConcreteArchObject.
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
    /// Archimate object element
    /// </summary>
    [Serializable]
    public class ArchObject : ModelElement<ConcreteArchObject>, IArchEntity
    {
        public override string TypeName => "arch-object";
        /// <summary>
        /// The concrete shape takes its IsContainer from this through ConcreteArchElement, so
        /// objects can contain other elements.
        /// </summary>
        public override bool IsContainer => true;
        public override bool HasStereotypes => true;

        protected ArchObject()
        {
        }

        /// <summary>
        /// Relies on the base constructor; the overload below also hands over an id.
        /// </summary>
        public ArchObject(Project project, string name)
            : base(project, name)
        {
        }

        public ArchObject(Project project, string name, string id)
            : base(project, name, id)
        {
        }

        /// <summary>
        /// Creates a new shape for this object at the given bounds.
        /// </summary>
        public override ConcreteArchObject CreateTypedDiagramElement(RectangleF bounds)
        {
            return new ConcreteArchObject(this, bounds);
        }

        /// <summary>
        /// No detail is written, and SetDetailsFromXElement reads none.
        /// </summary>
        public override void SaveDetail(XmlTextWriter xw)
        {
        }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
        }
    }
}
