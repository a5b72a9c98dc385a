/*
 * Model element for a UML final state, stored under the type name "final-state", whose requested
 * shape bounds are forced to 25 by 25 and which stores no extra details.
 */
using System;
using System.Drawing;
using System.Xml;
using System.Xml.Linq;

using ElleRen.Core.Projecting;
using ElleRen.Core.ProjectXml;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Commands.Mementos;
using GarreTix.Common.Drawing;

namespace ElleRen.Core.DiagramItems.UmlObjects
{
    [Serializable]
    public class UmlFinalState: ModelElement<ConcreteUmlFinalState>, IUmlEntity
    {
        public override string TypeName { get { return "final-state"; } }

        protected UmlFinalState() { }

        public UmlFinalState(Project project, string name) : base(project, name) { }

        public UmlFinalState(Project project, string name, string id) : base(project, name, id) { }

        public RectangleF ApplyBoundsConstraints(RectangleF bounds)
        {
            // Keeps the requested position but sets the size to 25 by 25 whatever size was asked
            // for.
            return new RectangleF(bounds.X, bounds.Y, 25, 25);
        }

        public override ConcreteUmlFinalState CreateTypedDiagramElement(RectangleF bounds)
        {
            // Creates the concrete shape that draws this state, at the bounds given.
            return new ConcreteUmlFinalState(this, bounds);
        }

        #region load/store

        public override void SaveDetail(XmlTextWriter xw)
        {
        }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
        }

        #endregion
    }
}
