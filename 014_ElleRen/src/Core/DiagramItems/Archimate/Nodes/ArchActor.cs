/*
 * Defines the model-side actor node: it reports itself as a container with stereotypes and
 * produces a ConcreteArchActor when placed on a diagram. It declares no fields, so its save and
 * load hooks add nothing to what the base class handles.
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
    /// Archimate actor element
    /// </summary>
    [Serializable]
    public class ArchActor : ModelElement<ConcreteArchActor>, IArchEntity
    {
        /// <summary>
        /// Type key string; every node class in this group returns a different one.
        /// </summary>
        public override string TypeName => "arch-actor";
        public override bool IsContainer => true;
        public override bool HasStereotypes => true;

        /// <summary>
        /// Sets nothing here; all state comes from the base class's parameterless constructor.
        /// </summary>
        protected ArchActor()
        {
        }

        public ArchActor(Project project, string name)
            : base(project, name)
        {
        }

        public ArchActor(Project project, string name, string id)
            : base(project, name, id)
        {
        }

        /// <summary>
        /// Each call returns a new diagram object bound to this model element at the given bounds.
        /// </summary>
        public override ConcreteArchActor CreateTypedDiagramElement(RectangleF bounds)
        {
            return new ConcreteArchActor(this, bounds);
        }

        /// <summary>
        /// Writes no type-specific XML, because the class has no extra data.
        /// </summary>
        public override void SaveDetail(XmlTextWriter xw)
        {
        }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
        }
    }
}
