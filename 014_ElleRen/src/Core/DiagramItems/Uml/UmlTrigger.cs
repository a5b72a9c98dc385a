using System;
using System.Drawing;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Core.DiagramItems.Uml.Interfaces;
using ElleRen.Core.Projecting;
using ElleRen.ProjectXml;

namespace ElleRen.Core.DiagramItems.Uml
{
    /// <summary>
    /// A trigger of a transition or an accept action: the event that it waits for. A model element
    /// of the project with no shape on diagrams.
    /// </summary>
    [Serializable]
    public class UmlTrigger : ModelElement
    {
        private string eventId;
        private IUmlEvent umlEvent;

        protected UmlTrigger()
        {
        }

        public UmlTrigger(Project project, string name) : base(project, name)
        {
        }

        public UmlTrigger(Project project, string name, string id) : base(project, name, id)
        {
        }

        public override string TypeName => "trigger";

        /// <summary>
        /// The event; one read from the project file is looked up by its uid when first asked for.
        /// </summary>
        public IUmlEvent Event
        {
            get => umlEvent ??= string.IsNullOrEmpty(eventId) ? null : Project?.FindModelElementInAllRepositories(eventId) as IUmlEvent;
            set
            {
                umlEvent = value;
                eventId = value?.Uid;
            }
        }

        public override IConcreteDiagramElement CreateDiagramElement(RectangleF bounds) => null;

        public override void SaveDetail(XmlTextWriter xw)
        {
            if (Event != null)
                xw.WriteElementString("event-ref", Event.Uid);
        }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
            umlEvent = null;
            eventId = (string)elem.Element("event-ref");
        }
    }
}
