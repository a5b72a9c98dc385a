/*
 * Model element for an ArchiMate goal that keeps no fields beyond the base, allows stereotypes and
 * nesting, and creates a ConcreteArchGoal for diagrams.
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
    /// Archimate goal element
    /// </summary>
    [Serializable]
    public class ArchGoal : ModelElement<ConcreteArchGoal>, IArchEntity
    {
        public override string TypeName => "arch-goal";
        /// <summary>
        /// ConcreteArchElement.IsContainer reads this, so other elements can be placed inside a
        /// goal's box.
        /// </summary>
        public override bool IsContainer => true;
        public override bool HasStereotypes => true;

        protected ArchGoal()
        {
        }

        public ArchGoal(Project project, string name)
            : base(project, name)
        {
        }

        public ArchGoal(Project project, string name, string id)
            : base(project, name, id)
        {
        }

        /// <summary>
        /// Returns a new shape for this goal, positioned by the given bounds.
        /// </summary>
        public override ConcreteArchGoal CreateTypedDiagramElement(RectangleF bounds)
        {
            return new ConcreteArchGoal(this, bounds);
        }

        /// <summary>
        /// Empty; the loader below is empty too, so only base data survives a round trip.
        /// </summary>
        public override void SaveDetail(XmlTextWriter xw)
        {
        }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
        }
    }
}
