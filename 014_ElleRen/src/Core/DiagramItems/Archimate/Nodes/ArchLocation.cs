/*
 * Model element for an ArchiMate location that holds only base data, accepts stereotypes and
 * nested elements, and creates a ConcreteArchLocation for diagrams.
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
    /// Archimate location element
    /// </summary>
    [Serializable]
    public class ArchLocation : ModelElement<ConcreteArchLocation>, IArchEntity
    {
        public override string TypeName => "arch-location";
        /// <summary>
        /// ConcreteArchElement.IsContainer forwards to this value, so a location's box can hold
        /// other elements.
        /// </summary>
        public override bool IsContainer => true;
        public override bool HasStereotypes => true;

        protected ArchLocation()
        {
        }

        /// <summary>
        /// Only the base constructor runs; the overload below also supplies an id.
        /// </summary>
        public ArchLocation(Project project, string name)
            : base(project, name)
        {
        }

        public ArchLocation(Project project, string name, string id)
            : base(project, name, id)
        {
        }

        /// <summary>
        /// Returns a new shape tied to this location, placed at the given bounds.
        /// </summary>
        public override ConcreteArchLocation CreateTypedDiagramElement(RectangleF bounds)
        {
            return new ConcreteArchLocation(this, bounds);
        }

        /// <summary>
        /// Saves no detail, and the loader below reads none.
        /// </summary>
        public override void SaveDetail(XmlTextWriter xw)
        {
        }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
        }
    }
}
