using System;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Core.Projecting;
using ElleRen.Core.ProjectXml;

namespace ElleRen.Core.DiagramItems.Bpmn.EventDefinitions
{
    /// <summary>A trigger that names one item of the project (an error, an escalation, a signal), written by its id.</summary>
    [Serializable]
    public abstract class ReferenceEventDefinition<T> : EventDefinition where T : ModelElement
    {
        private T item;
        private string itemUid;

        protected ReferenceEventDefinition(BpmnEvent owner) : base(owner) { }

        protected T Item
        {
            get => item = Resolve(item, itemUid);
            set { item = value; itemUid = null; }
        }

        public override string GetStringDefinition() => Item?.Name ?? string.Empty;

        protected override void SaveAttributes(XmlTextWriter xw) => WriteAttribute(xw, Kind + "-ref", Item?.Uid);

        protected override void LoadAttributes(XElement elem) => itemUid = SimXmlReader.GetValue(elem.Attribute(Kind + "-ref"));
    }
}
