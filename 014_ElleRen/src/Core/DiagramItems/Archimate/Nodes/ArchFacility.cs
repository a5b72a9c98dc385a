/*
 * Model element for an ArchiMate facility that adds no fields, accepts stereotypes and nested
 * elements, and produces a ConcreteArchFacility when placed on a diagram.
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
    /// Archimate facility element
    /// </summary>
    [Serializable]
    public class ArchFacility : ModelElement<ConcreteArchFacility>, IArchEntity
    {
        public override string TypeName => "arch-facility";
        /// <summary>
        /// Read by ConcreteArchElement.IsContainer, this lets a facility's box contain other
        /// shapes.
        /// </summary>
        public override bool IsContainer => true;
        public override bool HasStereotypes => true;

        protected ArchFacility()
        {
        }

        /// <summary>
        /// Base-class construction only; the overload below also hands the base an explicit id.
        /// </summary>
        public ArchFacility(Project project, string name)
            : base(project, name)
        {
        }

        public ArchFacility(Project project, string name, string id)
            : base(project, name, id)
        {
        }

        /// <summary>
        /// Returns a new ConcreteArchFacility tied to this element at the given bounds.
        /// </summary>
        public override ConcreteArchFacility CreateTypedDiagramElement(RectangleF bounds)
        {
            return new ConcreteArchFacility(this, bounds);
        }

        /// <summary>
        /// Adds nothing to the saved XML, matching the empty loader.
        /// </summary>
        public override void SaveDetail(XmlTextWriter xw)
        {
        }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
        }
    }
}
