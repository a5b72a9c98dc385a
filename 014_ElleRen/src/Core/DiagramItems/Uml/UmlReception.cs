using System;
using System.Drawing;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Core.Projecting;
using ElleRen.Core.ProjectXml;

namespace ElleRen.Core.DiagramItems.Uml
{
    /// <summary>
    /// A reception of a classifier: it declares that the classifier reacts to a signal. It is
    /// shown as a field of its classifier, not drawn on its own.
    /// </summary>
    [Serializable]
    public class UmlReception : ModelElement
    {
        private string signalId;
        private UmlSignal signal;

        protected UmlReception()
        {
        }

        public UmlReception(Project project, string name) : base(project, name)
        {
        }

        public UmlReception(Project project, string name, string id) : base(project, name, id)
        {
        }

        public override string TypeName => "reception";

        /// <summary>
        /// The signal received; one read from the project file is looked up by its uid when first
        /// asked for.
        /// </summary>
        public UmlSignal Signal
        {
            get => signal ??= string.IsNullOrEmpty(signalId) ? null : Project?.FindModelElementInAllRepositories(signalId) as UmlSignal;
            set
            {
                if (Signal != value) MarkAsChanged();
                signal = value;
                signalId = value?.Uid;
            }
        }

        public override IConcreteDiagramElement CreateDiagramElement(RectangleF bounds) => null;

        public override void SaveDetail(XmlTextWriter xw)
        {
            if (Signal != null) xw.WriteElementString("signal-ref", Signal.Uid);
        }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
            signalId = (string)elem.Element("signal-ref");
            signal = null;
        }
    }
}
