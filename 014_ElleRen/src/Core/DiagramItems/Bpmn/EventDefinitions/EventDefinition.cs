using System;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Core.ProjectXml;

namespace ElleRen.Core.DiagramItems.Bpmn.EventDefinitions
{
    /// <summary>
    /// What triggers (or, thrown, what an event sends) a BPMN event: a message, a timer, an error ...
    /// An event holds a list of them; each kind is allowed only for some kinds of event.
    /// </summary>
    [Serializable]
    public abstract class EventDefinition
    {
        protected EventDefinition(BpmnEvent owner)
        {
            Owner = owner;
        }

        /// <summary>The event that the definition triggers.</summary>
        public BpmnEvent Owner { get; }

        /// <summary>Whether the definition has settings of its own that a dialog edits.</summary>
        public virtual bool HasAdditionalProperties => true;

        /// <summary>The kind as written in the project file ("message", "timer" ...).</summary>
        protected abstract string Kind { get; }

        /// <summary>The name of the kind that the trigger list shows.</summary>
        public abstract string GetTypeName();

        /// <summary>The definition's settings in one line for the trigger list.</summary>
        public virtual string GetStringDefinition() => string.Empty;

        protected virtual void SaveAttributes(XmlTextWriter xw) { }

        protected virtual void LoadAttributes(XElement elem) { }

        /// <summary>An item of the owner's project that a definition names by its id (kept until the project has loaded it).</summary>
        protected T Resolve<T>(T item, string uid) where T : class
        {
            return item ?? (uid == null ? null : Owner?.Project?.GetItemById(uid) as T);
        }

        protected static void WriteAttribute(XmlTextWriter xw, string name, string value)
        {
            if (!string.IsNullOrEmpty(value)) xw.WriteAttributeString(name, value);
        }

        public void Save(XmlTextWriter xw)
        {
            xw.WriteStartElement("trigger");
            xw.WriteAttributeString("kind", Kind);
            SaveAttributes(xw);
            xw.WriteEndElement();
        }

        /// <summary>A definition read from a "trigger" element; null for an unknown kind.</summary>
        public static EventDefinition Load(BpmnEvent owner, XElement elem)
        {
            EventDefinition definition = SimXmlReader.GetValue(elem.Attribute("kind")) switch
            {
                "cancel" => new CancelEventDefinition(owner),
                "compensate" => new CompensateEventDefinition(owner),
                "conditional" => new ConditionalEventDefinition(owner),
                "error" => new ErrorEventDefinition(owner),
                "escalation" => new EscalationEventDefinition(owner),
                "link" => new LinkEventDefinition(owner),
                "message" => new MessageEventDefinition(owner),
                "signal" => new SignalEventDefinition(owner),
                "terminate" => new TerminateEventDefinition(owner),
                "timer" => new TimerEventDefinition(owner),
                _ => null
            };
            definition?.LoadAttributes(elem);
            return definition;
        }

        public static bool IsAvailableForEventType<T>(EventTimingType timingType, bool interrupting, bool boundary, bool subprocess, bool throwing) where T : EventDefinition
        {
            return IsAvailable(typeof(T), timingType, interrupting, boundary, subprocess, throwing);
        }

        public static bool IsAvailableForEventType(EventDefinition definition, EventTimingType timingType, bool interrupting, bool boundary, bool subprocess, bool throwing)
        {
            return definition != null && IsAvailable(definition.GetType(), timingType, interrupting, boundary, subprocess, throwing);
        }

        /// <summary>
        /// The triggers that BPMN allows for each kind of event: start events of a process, start events
        /// in a sub-process (interrupting or not), boundary events (interrupting or not), catching and
        /// throwing intermediate events, end events.
        /// </summary>
        private static bool IsAvailable(Type type, EventTimingType timingType, bool interrupting, bool boundary, bool subprocess, bool throwing)
        {
            Type[] allowed;
            if (timingType == EventTimingType.Start)
            {
                if (!subprocess)
                    allowed = new[] { typeof(MessageEventDefinition), typeof(TimerEventDefinition), typeof(ConditionalEventDefinition), typeof(SignalEventDefinition) };
                else if (interrupting)
                    allowed = new[] { typeof(MessageEventDefinition), typeof(TimerEventDefinition), typeof(EscalationEventDefinition), typeof(ErrorEventDefinition),
                        typeof(CompensateEventDefinition), typeof(ConditionalEventDefinition), typeof(SignalEventDefinition) };
                else
                    allowed = new[] { typeof(MessageEventDefinition), typeof(TimerEventDefinition), typeof(EscalationEventDefinition), typeof(ConditionalEventDefinition), typeof(SignalEventDefinition) };
            }
            else if (timingType == EventTimingType.Intermediate)
            {
                if (boundary && interrupting)
                    allowed = new[] { typeof(MessageEventDefinition), typeof(TimerEventDefinition), typeof(EscalationEventDefinition), typeof(ErrorEventDefinition),
                        typeof(CancelEventDefinition), typeof(CompensateEventDefinition), typeof(ConditionalEventDefinition), typeof(SignalEventDefinition) };
                else if (boundary)
                    allowed = new[] { typeof(MessageEventDefinition), typeof(TimerEventDefinition), typeof(EscalationEventDefinition), typeof(ConditionalEventDefinition), typeof(SignalEventDefinition) };
                else if (throwing)
                    allowed = new[] { typeof(MessageEventDefinition), typeof(EscalationEventDefinition), typeof(LinkEventDefinition), typeof(CompensateEventDefinition), typeof(SignalEventDefinition) };
                else
                    allowed = new[] { typeof(MessageEventDefinition), typeof(TimerEventDefinition), typeof(ConditionalEventDefinition), typeof(LinkEventDefinition), typeof(SignalEventDefinition) };
            }
            else if (timingType == EventTimingType.End)
            {
                allowed = new[] { typeof(MessageEventDefinition), typeof(EscalationEventDefinition), typeof(ErrorEventDefinition), typeof(CancelEventDefinition),
                    typeof(CompensateEventDefinition), typeof(SignalEventDefinition), typeof(TerminateEventDefinition) };
            }
            else
            {
                return false;
            }
            return Array.IndexOf(allowed, type) >= 0;
        }
    }
}
