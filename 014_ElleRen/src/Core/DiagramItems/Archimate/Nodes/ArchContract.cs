/*
 * Defines the model-side contract node. It supplies ConcreteArchContract shapes for diagrams and
 * returns true for the container and stereotype flags. It declares no fields, so its XML detail
 * hooks add nothing to what the base class stores.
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
    /// Archimate contract element
    /// </summary>
    [Serializable]
    public class ArchContract : ModelElement<ConcreteArchContract>, IArchEntity
    {
        /// <summary>
        /// Type key string, unique among these node classes.
        /// </summary>
        public override string TypeName => "arch-contract";
        public override bool IsContainer => true;
        public override bool HasStereotypes => true;

        protected ArchContract()
        {
        }

        public ArchContract(Project project, string name)
            : base(project, name)
        {
        }

        public ArchContract(Project project, string name, string id)
            : base(project, name, id)
        {
        }

        /// <summary>
        /// Each call builds a fresh diagram shape linked to this element at the given bounds.
        /// </summary>
        public override ConcreteArchContract CreateTypedDiagramElement(RectangleF bounds)
        {
            return new ConcreteArchContract(this, bounds);
        }

        /// <summary>
        /// Writes nothing, because there is no contract-specific data.
        /// </summary>
        public override void SaveDetail(XmlTextWriter xw)
        {
        }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
        }
    }
}
