using System;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Core.DiagramItems.Uml.Interfaces;
using ElleRen.Core.Projecting;
using ElleRen.Core.ProjectXml;

namespace ElleRen.Core.DiagramItems.Uml
{
    /// <summary>
    /// A pseudo state of a state machine (a junction, a choice, a fork ...): a vertex that
    /// transitions pass through, whose kind its class gives; shown on diagrams by elements of
    /// type T.
    /// </summary>
    [Serializable]
    public abstract class UmlPseudoState<T> : UmlRedefinableElement<T>, IUmlVertex where T : class, IConcreteDiagramElement
    {
        protected UmlPseudoState() { }

        protected UmlPseudoState(Project project, string name) : base(project, name) { }

        protected UmlPseudoState(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// A pseudo state has no details of its own; the kinds that have some write them after this.
        /// </summary>
        public override void SaveDetail(XmlTextWriter xw)
        {
        }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
        }
    }
}
