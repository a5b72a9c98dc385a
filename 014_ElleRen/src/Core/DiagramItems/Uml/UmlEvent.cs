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
    /// Base of the UML events. An event is a model element of the project with no shape on diagrams;
    /// the triggers of transitions and accept actions reference it.
    /// </summary>
    [Serializable]
    public abstract class UmlEvent : ModelElement, IUmlEvent
    {
        protected UmlEvent()
        {
        }

        public UmlEvent(Project project, string name) : base(project, name)
        {
        }

        public UmlEvent(Project project, string name, string id) : base(project, name, id)
        {
        }

        /// <summary>
        /// Events are not drawn.
        /// </summary>
        public override IConcreteDiagramElement CreateDiagramElement(RectangleF bounds) => null;

        public override void SaveDetail(XmlTextWriter xw)
        {
        }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
        }
    }

    /// <summary>
    /// The receipt of any message that no other trigger of the element takes.
    /// </summary>
    [Serializable]
    public class UmlAnyReceiveEvent : UmlMessageEvent
    {
        protected UmlAnyReceiveEvent()
        {
        }

        public UmlAnyReceiveEvent(Project project, string name) : base(project, name)
        {
        }

        public UmlAnyReceiveEvent(Project project, string name, string id) : base(project, name, id)
        {
        }

        public override string TypeName => "any-receive-event";
    }

    /// <summary>
    /// A point in time (When), or a time span from the moment the element was entered (IsRelative).
    /// </summary>
    [Serializable]
    public class UmlTimeEvent : UmlEvent
    {
        protected UmlTimeEvent()
        {
        }

        public UmlTimeEvent(Project project, string name) : base(project, name)
        {
        }

        public UmlTimeEvent(Project project, string name, string id) : base(project, name, id)
        {
        }

        public override string TypeName => "time-event";

        public string When { get; set; }

        public bool IsRelative { get; set; }

        public override void SaveDetail(XmlTextWriter xw)
        {
            xw.WriteStartElement("time");
            xw.WriteAttributeString("when", When);
            xw.WriteAttributeString("is-relative", SimXmlWriter.BooleanToString(IsRelative));
            xw.WriteEndElement();
        }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
            XElement time = elem.Element("time");
            When = SimXmlReader.GetValue(time?.Attribute("when"));
            IsRelative = time != null && SimXmlReader.GetBoolean(time.Attribute("is-relative"));
        }
    }

    /// <summary>
    /// The moment a boolean expression becomes true.
    /// </summary>
    [Serializable]
    public class UmlChangeEvent : UmlEvent
    {
        protected UmlChangeEvent()
        {
        }

        public UmlChangeEvent(Project project, string name) : base(project, name)
        {
        }

        public UmlChangeEvent(Project project, string name, string id) : base(project, name, id)
        {
        }

        public override string TypeName => "change-event";

        public string ChangeExpression { get; set; }

        public override void SaveDetail(XmlTextWriter xw)
        {
            xw.WriteElementString("change-expression", ChangeExpression);
        }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
            ChangeExpression = (string)elem.Element("change-expression");
        }
    }
}
