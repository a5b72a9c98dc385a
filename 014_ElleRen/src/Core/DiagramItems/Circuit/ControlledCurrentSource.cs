/*
 * Model-side element for a controlled current source. It identifies itself by a fixed type name
 * and, when placed on a diagram, creates a ConcreteControlledCurrentSource with the given bounds.
 * It writes and reads no extra XML.
 */
using ElleRen.Core.ProjectXml;
using ElleRen.Core.Projecting;
using ElleRen.ProjectXml;
using System;
using System.Drawing;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.Circuit
{
    [Serializable]
    public class ControlledCurrentSource : ModelElement<ConcreteControlledCurrentSource>, ICircuitDiagramItem
    {
        /// <summary>
        /// TypeName returns this same string for every instance.
        /// </summary>
        public const string ElementTypeName = "circuit-controlled-current-source";
        public override string TypeName
        {
            get { return ElementTypeName; }
        }

        protected ControlledCurrentSource()
        { }

        public ControlledCurrentSource(Project project, string name)
            : base(project, name)
        { }

        public ControlledCurrentSource(Project project, string name, string id)
            : base(project, name, id)
        { }

        /// <summary>
        /// Passes itself as the model item, so the new diagram element is tied to this instance.
        /// </summary>
        public override ConcreteControlledCurrentSource CreateTypedDiagramElement(RectangleF bounds)
        {
            return new ConcreteControlledCurrentSource(this, bounds);
        }

        /// <summary>
        /// Empty, as is SetDetailsFromXElement, because this class declares no fields of its own.
        /// </summary>
        public override void SaveDetail(XmlTextWriter xw)
        {
            // Nothing so far.
        }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
            // Nothing so far.
        }

    }

}
