using System;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Core.ProjectXml;

namespace ElleRen.Core.DiagramItems.Bpmn.EventDefinitions
{
    /// <summary>A trigger whose one setting is a text (a condition, a link's name), written as an attribute of its kind.</summary>
    [Serializable]
    public abstract class TextEventDefinition : EventDefinition
    {
        protected TextEventDefinition(BpmnEvent owner) : base(owner) { }

        protected string Text { get; set; }

        public override string GetStringDefinition() => Text ?? string.Empty;

        protected override void SaveAttributes(XmlTextWriter xw) => WriteAttribute(xw, Kind, Text);

        protected override void LoadAttributes(XElement elem) => Text = SimXmlReader.GetValue(elem.Attribute(Kind));
    }
}
