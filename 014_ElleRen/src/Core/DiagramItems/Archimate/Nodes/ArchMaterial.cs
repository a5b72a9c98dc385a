/*
 * Model element for ArchiMate material, tagged with IArchEntity; it adds no data, allows
 * stereotypes and nesting, and hands its drawing to ConcreteArchMaterial.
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
    /// Archimate material element
    /// </summary>
    [Serializable]
    public class ArchMaterial : ModelElement<ConcreteArchMaterial>, IArchEntity
    {
        public override string TypeName => "arch-material";
        /// <summary>
        /// Because ConcreteArchElement asks the model element, this lets a material's shape contain
        /// nested elements.
        /// </summary>
        public override bool IsContainer => true;
        public override bool HasStereotypes => true;

        protected ArchMaterial()
        {
        }

        /// <summary>
        /// Setup is left entirely to the base; the overload below adds an explicit id.
        /// </summary>
        public ArchMaterial(Project project, string name)
            : base(project, name)
        {
        }

        public ArchMaterial(Project project, string name, string id)
            : base(project, name, id)
        {
        }

        /// <summary>
        /// Each call creates a separate shape for this material at the given bounds.
        /// </summary>
        public override ConcreteArchMaterial CreateTypedDiagramElement(RectangleF bounds)
        {
            return new ConcreteArchMaterial(this, bounds);
        }

        /// <summary>
        /// Writes nothing extra, matching the empty SetDetailsFromXElement.
        /// </summary>
        public override void SaveDetail(XmlTextWriter xw)
        {
        }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
        }
    }
}
