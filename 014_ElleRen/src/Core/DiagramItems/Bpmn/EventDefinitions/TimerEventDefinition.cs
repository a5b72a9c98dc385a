/*
 * Timer trigger whose three settings are independent texts, each saved and loaded under its own
 * fixed attribute name rather than one built from Kind, and shown together as one comma-separated
 * summary.
 */
using System;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Core.ProjectXml;

namespace ElleRen.Core.DiagramItems.Bpmn.EventDefinitions
{
    /// <summary>A timer trigger: a point in time, a duration or a repeating cycle, each as free text.</summary>
    [Serializable]
    public class TimerEventDefinition : EventDefinition
    {
        public TimerEventDefinition(BpmnEvent owner) : base(owner) { }

        public string TimeDate { get; set; }

        public string TimeDuration { get; set; }

        public string TimeCycle { get; set; }

        protected override string Kind => "timer";

        public override string GetTypeName() => "Timer";

        public override string GetStringDefinition()
        {
            // Null and empty parts are dropped before joining; for example date "", duration "10
            // min" and cycle "daily" give "10 min, daily", and all three empty give "".
            return string.Join(", ", new[] { TimeDate, TimeDuration, TimeCycle }.Where(x => !string.IsNullOrEmpty(x)));
        }

        protected override void SaveAttributes(XmlTextWriter xw)
        {
            WriteAttribute(xw, "time-date", TimeDate);
            WriteAttribute(xw, "time-duration", TimeDuration);
            WriteAttribute(xw, "time-cycle", TimeCycle);
        }

        /// <summary>
        /// These attribute names must stay equal to the ones in SaveAttributes, or a saved value is
        /// not found when loading.
        /// </summary>
        protected override void LoadAttributes(XElement elem)
        {
            TimeDate = SimXmlReader.GetValue(elem.Attribute("time-date"));
            TimeDuration = SimXmlReader.GetValue(elem.Attribute("time-duration"));
            TimeCycle = SimXmlReader.GetValue(elem.Attribute("time-cycle"));
        }
    }
}
