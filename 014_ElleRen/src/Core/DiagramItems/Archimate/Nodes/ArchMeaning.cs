/*
 * Model element for an ArchiMate meaning, a container type with stereotypes; it keeps no fields
 * beyond the base and is drawn by ConcreteArchMeaning.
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
    /// Archimate meaning element
    /// </summary>
    [Serializable]
    public class ArchMeaning : ModelElement<ConcreteArchMeaning>, IArchEntity
    {
        public override string TypeName => "arch-meaning";
        /// <summary>
        /// ConcreteArchElement reads this through ModelElement.IsContainer, so the meaning's box
        /// can hold other shapes.
        /// </summary>
        public override bool IsContainer => true;
        public override bool HasStereotypes => true;

        protected ArchMeaning()
        {
        }

        /// <summary>
        /// Base construction only; the three-argument form also passes an id.
        /// </summary>
        public ArchMeaning(Project project, string name)
            : base(project, name)
        {
        }

        public ArchMeaning(Project project, string name, string id)
            : base(project, name, id)
        {
        }

        /// <summary>
        /// Builds a new shape linked to this meaning, placed at the given bounds.
        /// </summary>
        public override ConcreteArchMeaning CreateTypedDiagramElement(RectangleF bounds)
        {
            return new ConcreteArchMeaning(this, bounds);
        }

        /// <summary>
        /// No detail is written, so the loader below has nothing to read.
        /// </summary>
        public override void SaveDetail(XmlTextWriter xw)
        {
        }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
        }
    }
}
