/*
 * Model side of a lifeline coregion. It gives the kind name "sequence-coregion" used in the
 * project file and builds a ConcreteUmlSequenceCoregion as its diagram element. It has no fields
 * of its own, so its detail save and load both do nothing and all of its state is handled by
 * ModelElement.
 */
using System;
using System.Drawing;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Core.Projecting;
using ElleRen.Core.ProjectXml;

namespace ElleRen.Core.DiagramItems.Uml
{
    /// <summary>
    /// A coregion of a lifeline: the messages inside it may come in any order.
    /// </summary>
    [Serializable]
    public class UmlSequenceCoregion : ModelElement<ConcreteUmlSequenceCoregion>
    {
        protected UmlSequenceCoregion()
        {
        }

        public UmlSequenceCoregion(Project project, string name) : base(project, name)
        {
        }

        public UmlSequenceCoregion(Project project, string name, string id) : base(project, name, id)
        {
        }

        public override string TypeName
        {
            get { return "sequence-coregion"; }
        }

        public override ConcreteUmlSequenceCoregion CreateTypedDiagramElement(RectangleF bounds)
        {
            // The bounds argument is not passed on; the element gets only this model element.
            return new ConcreteUmlSequenceCoregion(this);
        }

        /// <summary>
        /// There are no details to write; the loader below reads none back.
        /// </summary>
        public override void SaveDetail(XmlTextWriter xw)
        {
        }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
        }
    }
}
