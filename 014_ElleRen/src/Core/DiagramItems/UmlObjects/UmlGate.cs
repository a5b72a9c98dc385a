/*
 * Models a gate with the type name "uml-gate" that can act as one end of a sequence action. It
 * stores no detail data. As an action end, it reports no lifeline while still claiming to be
 * lifeline-bound.
 */
using System;
using System.Drawing;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Core.AppModelling;
using ElleRen.Core.DiagramItems.MultiPartElements;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Comparison;
using ElleRen.ProjectXml;

namespace ElleRen.Core.DiagramItems.UmlObjects
{
    [Serializable]
    public class UmlGate : ModelElement<ConcreteUmlGate>, ISequenceActionEnd, IUmlEntity
    {
        #region Properties

        public override string TypeName
        {
            get { return "uml-gate"; }
        }

        #endregion

        #region Constructors

        protected UmlGate() { }

        public UmlGate(Project project, string name)
            : base(project, name)
        {
        }

        public UmlGate(Project project, string name, string id)
            : base(project, name, id)
        {
        }

        #endregion

        public override ConcreteUmlGate CreateTypedDiagramElement(RectangleF bounds)
        {
            return new ConcreteUmlGate(this, bounds);
        }

        public override void SaveDetail(XmlTextWriter xw)
        {
        }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
        }

        #region ISequenceActionEnd Members

        /// <summary>
        /// This always returns null, and the explicit interface version below returns the same
        /// value.
        /// </summary>
        public UmlLifeline Lifeline
        {
            get { return null; }
        }

        /// <summary>
        /// Returns true even though Lifeline is null, so a true result here does not mean a
        /// lifeline can be reached from the gate.
        /// </summary>
        public bool IsLifelineBound
        {
            get { return true; }
        }

        /// <summary>
        /// Forwards to the public Lifeline property, so the typed view and the interface view
        /// always agree.
        /// </summary>
        IUmlLifeline ISequenceActionEnd.Lifeline
        {
            get { return Lifeline; }
        }

        /// <summary>
        /// A gate sits on the frame, not on a lifeline, so it has none.
        /// </summary>
        public IUmlLifeline GetRootLifeline()
        {
            return null;
        }

        #endregion
    }
}
