/*
 * Model element for an ArchiMate function, with no state of its own, that allows stereotypes and
 * nesting and is drawn as a ConcreteArchFunction.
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
    /// Archimate function element
    /// </summary>
    [Serializable]
    public class ArchFunction : ModelElement<ConcreteArchFunction>, IArchEntity
    {
        public override string TypeName => "arch-function";
        /// <summary>
        /// ConcreteArchElement.IsContainer forwards to this, so a function's shape can hold nested
        /// elements.
        /// </summary>
        public override bool IsContainer => true;
        public override bool HasStereotypes => true;

        protected ArchFunction()
        {
        }

        /// <summary>
        /// Only the base constructor runs; the overload below passes a known id as well.
        /// </summary>
        public ArchFunction(Project project, string name)
            : base(project, name)
        {
        }

        public ArchFunction(Project project, string name, string id)
            : base(project, name, id)
        {
        }

        /// <summary>
        /// Creates a fresh shape for this function, placed at the given bounds.
        /// </summary>
        public override ConcreteArchFunction CreateTypedDiagramElement(RectangleF bounds)
        {
            return new ConcreteArchFunction(this, bounds);
        }

        /// <summary>
        /// Writes no detail element, so SetDetailsFromXElement reads none.
        /// </summary>
        public override void SaveDetail(XmlTextWriter xw)
        {
        }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
        }
    }
}
