/*
 * Model element for an ArchiMate distribution network, a container that allows stereotypes; the
 * shape comes from ConcreteArchDistributionNetwork, and persistence relies entirely on the base
 * class because both detail methods are empty.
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
    /// Archimate distribution network element
    /// </summary>
    [Serializable]
    public class ArchDistributionNetwork : ModelElement<ConcreteArchDistributionNetwork>, IArchEntity
    {
        public override string TypeName => "arch-distribution-network";
        /// <summary>
        /// True here makes the concrete shape a container, since ConcreteArchElement asks the model
        /// element.
        /// </summary>
        public override bool IsContainer => true;
        public override bool HasStereotypes => true;

        protected ArchDistributionNetwork()
        {
        }

        public ArchDistributionNetwork(Project project, string name)
            : base(project, name)
        {
        }

        public ArchDistributionNetwork(Project project, string name, string id)
            : base(project, name, id)
        {
        }

        /// <summary>
        /// Builds a new ConcreteArchDistributionNetwork bound to this element, sized and placed by
        /// the given bounds.
        /// </summary>
        public override ConcreteArchDistributionNetwork CreateTypedDiagramElement(RectangleF bounds)
        {
            return new ConcreteArchDistributionNetwork(this, bounds);
        }

        /// <summary>
        /// Writes no detail element; loading likewise reads none.
        /// </summary>
        public override void SaveDetail(XmlTextWriter xw)
        {
        }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
        }
    }
}
